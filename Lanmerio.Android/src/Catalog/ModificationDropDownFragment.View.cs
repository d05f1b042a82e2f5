/*
 * The view half of a partial class: on view creation it sets the title and fills a vertical
 * recycler with the view model's options, one row per option, leaving each row's binding to
 * OnBindOption.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.Modifications;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// The sheet's view: the title, and one radio button per option, each bound by OnBindOption.
    /// </summary>
    partial class ModificationDropDownFragment
    {
        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            view.RequireView<TextView>(Resource.Id.modificationDropDownTitle).Text = ViewModel.Title;
            var options = view.RequireView<RecyclerView>(Resource.Id.modificationDropDownOptions);
            options.SetLayoutManager(new LinearLayoutManager(Context));
            options.SetAdapter(new ObservableRecyclerAdapter<ModificationValueViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.ModificationDropDownOptionCell,
                DataSource = ViewModel.Options.Values.ToList(),
                BindViewHolderDelegate = OnBindOption
            });
        }
    }
}
