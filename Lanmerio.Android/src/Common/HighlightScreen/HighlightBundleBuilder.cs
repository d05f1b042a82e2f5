/*
 * Collects the views that a highlight overlay should leave uncovered, plus one target view id, and
 * packs them into a Bundle that opens HighlightScreenFragment. AddView and SetTargetView return
 * the builder so calls can be chained. Show or ShowInQueue comes last, because BuildBundle reads
 * the collected state at that moment. The views map is written as JSON under one key and the
 * target id as an int under another. An optional argument object is then written into the same
 * bundle through ToNavBundle.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Newtonsoft.Json;

namespace Lanmerio.Android.Common.HighlightScreen
{
    internal class HighlightBundleBuilder
    {
        /// <summary>
        /// Keyed by view id, so each view can be added only once; the value holds the inset and the
        /// optional corner radius for that view.
        /// </summary>
        private readonly Dictionary<int, (float Insets, float? CustomRadius)> _views = new();

        /// <summary>
        /// Добавляет вьюху, по которой будет прорисовка
        /// </summary>
        /// <param name="insets">Отступы, если окна необходимо отступить от view</param>
        /// <param name="customRadius">Радиус для закругленния углов вокруг вьюхи</param>
        public HighlightBundleBuilder AddView(int? targetId, float insets = 0f, float? customRadius = null)
        {
            // A null id is skipped without error, so callers can pass ids that may be absent and
            // keep chaining.
            if (targetId is null)
            {
                return this;
            }

            // A second AddView for the same id throws, and the message shows the tuple already
            // stored for it.
            if (_views.ContainsKey(targetId.Value))
            {
                throw new InvalidOperationException($"View {targetId.Value} is already used as {_views[targetId.Value]}");
            }
            
            _views.Add(targetId.Value, (insets, customRadius));
            return this;
        }
        
        /// <summary>
        /// Stays 0 when SetTargetView is never called, and 0 is what BuildBundle then writes.
        /// </summary>
        private int _targetViewId;

        /// <summary>
        /// Устанавливает целевую вьюху, по которой будет прорисовываться спотлайт
        /// </summary>
        public HighlightBundleBuilder SetTargetView(int targetViewId)
        {
            _targetViewId = targetViewId;
            return this;
        }

        public void ShowInQueue(DroidPopupQueue queueManager, object arg)
        {
            Bundle bundle = BuildBundle();
            
            if (arg != null)
            {
                arg.ToNavBundle(bundle);
            }

            // The queue manager decides when the fragment actually appears; this call only hands
            // over the fragment type and its bundle.
            queueManager.Show<HighlightScreenFragment>(bundle);
        }

        /// <summary>
        /// Отображает фрагмент поверх вьюшки  
        /// </summary>
        public void Show(FragmentManager fragmentManager, object args = null, string tag = null)
        {
            // The fragment is created through the manager's FragmentFactory, and its Arguments are
            // set before Show, so they are present when it starts.
            HighlightScreenFragment fragment = fragmentManager.FragmentFactory.Instantiate<HighlightScreenFragment>();
            Bundle bundle = BuildBundle();

            if (args != null)
            {
                args.ToNavBundle(bundle);
            }
            
            fragment.Arguments = bundle;
            fragment.Show(fragmentManager, tag);
        }

        private Bundle BuildBundle()
        {
            Bundle bundle = new();
            // The whole dictionary becomes one JSON string, e.g. one view with inset 4 and no
            // radius becomes a single entry keyed by that view's id.
            string events = JsonConvert.SerializeObject(_views);
            bundle.PutInt("highlight_fragment_target_key", _targetViewId);
            bundle.PutString("highlight_fragment_views_key", events);
            return bundle;
        }
    }
}
