/*
 * Shows a product's nutrient block: a heading plus four rows for proteins, fats, carbs and
 * calories, each row a title and a value. Init looks up every child view once and stores it in a
 * field. DoBind then copies the view-model's texts and flags into those fields, so Init must run
 * before any bind.
 */
#nullable enable
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels;

namespace Lanmerio.Android.Catalog.ProductDetails
{
    /// <summary>
    /// Registers the class under this Java name, which Android uses to create the view, for
    /// instance from a layout file.
    /// </summary>
    [Register("Lanmerio.Android.Catalog.ProductDetails.ProductDetailsNutrientsView")]
    public class ProductDetailsNutrientsView : BaseCustomView<ProductDetailsNutrientsElementViewModel>
    {
        private TextView? _title;

        /// <summary>
        /// Each nutrient row keeps its container, which is used to hide the row, plus the title and
        /// value texts inside it.
        /// </summary>
        private ViewGroup? _proteinsLayout;
        private TextView? _proteinsTitle;
        private TextView? _proteins;

        private ViewGroup? _fatsLayout;
        private TextView? _fatsTitle;
        private TextView? _fats;

        private ViewGroup? _carbsLayout;
        private TextView? _carbsTitle;
        private TextView? _carbs;

        private ViewGroup? _caloriesLayout;
        private TextView? _caloriesTitle;
        private TextView? _calories;

        public ProductDetailsNutrientsView(Context context) : base(context)
        { }

        /// <summary>
        /// Used by the Xamarin runtime when it wraps an existing Java object; transfer says who
        /// owns the JNI handle.
        /// </summary>
        public ProductDetailsNutrientsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        public ProductDetailsNutrientsView(Context context, IAttributeSet? attrs) : base(context, attrs)
        { }

        public ProductDetailsNutrientsView(Context context, IAttributeSet? attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        { }

        public ProductDetailsNutrientsView(Context context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        { }

        protected override int LayoutId => Resource.Layout.item_ecom_product_detail_nutrient;

        protected override void Init(Context context, IAttributeSet? attrs = null)
        {
            // Base initialization comes first because every lookup below reads View.
            base.Init(context, attrs);

            _title = View.RequireView<TextView>(Resource.Id.tvFatTitleList);

            // All four rows reuse the ids itemTitle and itemValue, so each is searched inside its
            // own row container rather than in View, which keeps the repeated ids apart.
            _proteinsLayout = View.RequireView<ViewGroup>(Resource.Id.proteinsLayout);
            _proteinsTitle = _proteinsLayout.RequireView<TextView>(Resource.Id.itemTitle);
            _proteins = _proteinsLayout.RequireView<TextView>(Resource.Id.itemValue);

            _fatsLayout = View.RequireView<ViewGroup>(Resource.Id.fatsLayout);
            _fatsTitle = _fatsLayout.RequireView<TextView>(Resource.Id.itemTitle);
            _fats = _fatsLayout.RequireView<TextView>(Resource.Id.itemValue);

            _carbsLayout = View.RequireView<ViewGroup>(Resource.Id.carbsLayout);
            _carbsTitle = _carbsLayout.RequireView<TextView>(Resource.Id.itemTitle);
            _carbs = _carbsLayout.RequireView<TextView>(Resource.Id.itemValue);

            _caloriesLayout = View.RequireView<ViewGroup>(Resource.Id.caloriesLayout);
            _caloriesTitle = _caloriesLayout.RequireView<TextView>(Resource.Id.itemTitle);
            _calories = _caloriesLayout.RequireView<TextView>(Resource.Id.itemValue);
        }

        protected override void DoBind()
        {
            // IsVisible shows or hides the whole block, and the rows below are filled either way.
            Visibility = BoolToVisibilityExtensions.ToVisibility(ViewModel.IsVisible);
            
            // The null-forgiving operators rely on Init having assigned every field; binding
            // before Init would throw a NullReferenceException.
            _title!.Text = ViewModel.Title;

            // A row's container follows its Available flag while its texts are set regardless, so
            // a hidden row still holds the latest values; fats, carbs and calories repeat this
            // pattern.
            _proteinsLayout!.Visibility = BoolToVisibilityExtensions.ToVisibility(ViewModel.ProteinsAvailable);
            _proteinsTitle!.Text = ViewModel.ProteinsTitle;
            _proteins!.Text = ViewModel.Proteins;

            _fatsLayout!.Visibility = BoolToVisibilityExtensions.ToVisibility(ViewModel.FatsAvailable);
            _fatsTitle!.Text = ViewModel.FatsTitle;
            _fats!.Text = ViewModel.Fats;

            _carbsLayout!.Visibility = BoolToVisibilityExtensions.ToVisibility(ViewModel.CarbsAvailable);
            _carbsTitle!.Text = ViewModel.CarbsTitle;
            _carbs!.Text = ViewModel.Carbs;

            _caloriesLayout!.Visibility = BoolToVisibilityExtensions.ToVisibility(ViewModel.CaloriesAvailable);
            _caloriesTitle!.Text = ViewModel.CaloriesTitle;
            _calories!.Text = ViewModel.Calories;
        }
    }
}
