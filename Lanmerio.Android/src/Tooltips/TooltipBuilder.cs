/*
 * Collects the views a tooltip highlights, plus a target and a scroll view id, in chained calls on
 * one builder. At show time the builder packs these into a bundle for a TooltipFragment. The
 * fragment is shown either directly or through the popup queue.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Tooltips;
using Newtonsoft.Json;

namespace Lanmerio.Android.Tooltips
{
	class TooltipBuilder
	{
		/// <summary>
		/// Keyed by view id, each entry holds the shape type, inset, optional radius and the id of
		/// the view to scroll to.
		/// </summary>
		private readonly Dictionary<int, (TooltipTargetType type, float insets, float? customRadius, int scrollTargetId)> _views
			= new Dictionary<int, (TooltipTargetType, float, float?, int)>();
		private int _targetViewId;
		private int _scrollViewId;

		public TooltipBuilder AddView(int targetId, TooltipTargetType type, float insets = 0f, float? customRadius = null, int? parentId = null)
		{
			// A view id can be added only once, and a repeat throws with the tuple already stored
			// for it.
			if (_views.ContainsKey(targetId))
			{
				throw new InvalidOperationException($"View {targetId} is already used as {_views[targetId]}");
			}

			// The view scrolls to its parent when one is given, else to itself.
			_views.Add(targetId, (type, insets, customRadius, parentId ?? targetId));
			return this;
		}

		public TooltipBuilder SetTargetView(int targetViewId)
		{
			_targetViewId = targetViewId;
			return this;
		}

		public TooltipBuilder SetScrollView(int scrollViewId)
		{
			_scrollViewId = scrollViewId;
			return this;
		}

		public void ShowInQueue(DroidPopupQueue queueManager, object arg)
		{
			Bundle bundle = BuildBundle();

			if (arg != null)
			{
				arg.ToNavBundle(bundle);
			}

			queueManager.Show<TooltipFragment>(bundle);
		}

		public void Show(FragmentManager fragmentManager, object arg = null, string tag = null)
		{
			TooltipFragment fragment = fragmentManager.FragmentFactory.Instantiate<TooltipFragment>();
			Bundle bundle = BuildBundle();

			if (arg != null)
			{
				arg.ToNavBundle(bundle);
			}

			fragment.Arguments = bundle;
			fragment.Show(fragmentManager, tag);
		}

		private Bundle BuildBundle()
		{
			Bundle bundle = new Bundle();
			// Newtonsoft writes int keys as JSON strings and drops tuple element names, so the
			// fields appear as Item1 to Item4.
			string viewsSerialized = JsonConvert.SerializeObject(_views);
			// Ids that were never set go in as 0.
			bundle.PutInt("tooltip_fragment_target_key", _targetViewId);
			bundle.PutInt("tooltip_fragment_scroll_key", _scrollViewId);
			bundle.PutString("tooltip_fragment_views_key", viewsSerialized);

			return bundle;
		}
	}
}
