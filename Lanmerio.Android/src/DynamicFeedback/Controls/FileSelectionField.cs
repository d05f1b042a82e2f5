/*
 * Shows the feedback form's attached media files as thumbnails, each with a cross for removing it,
 * and shows the interaction group only while files exist. The constructor inflates the layout,
 * subscribes to the view model's MediaFiles collection, wires the upload and remove buttons to
 * view model actions, then draws the current files once. Every redraw clears the thumbnail row and
 * rebuilds it from the whole collection. Click bindings are disposed when the supplied lifecycle
 * owner is destroyed.
 */
using System.Collections.Specialized;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Base.WidgetBases;
using Lanmerio.Common.DynamicFeedback;
using EBind;

namespace Lanmerio.Android.DynamicFeedback.Controls
{
    public class FileSelectionField : LinearLayoutWidgetBase
    {
        private readonly DynamicFeedbackViewModel _dynamicFeedbackViewModel;
        private readonly ILifecycleOwner _viewLifecycleOwner;

        private readonly LinearLayout _mediaFilesView;
        private readonly LinearLayout _filesInteractionGroup;

        public FileSelectionField(Context context, DynamicFeedbackViewModel dynamicFeedbackViewModel, ILifecycleOwner viewLifecycleOwner) : base(context)
        {
            _dynamicFeedbackViewModel = dynamicFeedbackViewModel;
            _viewLifecycleOwner = viewLifecycleOwner;

            var view = View.Inflate(context, Resource.Layout.file_selection_field, this);
            var buttonUploadImage = view.FindViewById<AppCompatButton>(Resource.Id.buttonUploadImage);
            var buttonRemoveImage = view.FindViewById<LinearLayout>(Resource.Id.buttonRemoveImage);
            _filesInteractionGroup = view.FindViewById<LinearLayout>(Resource.Id.filesInteractionGroup);
            _mediaFilesView = view.FindViewById<LinearLayout>(Resource.Id.mediaFilesView);


            // Any change to the collection, including ones made elsewhere through the view model,
            // leads to a full redraw.
            _dynamicFeedbackViewModel.MediaFiles.CollectionChanged += ChangeMediaFilesTrigger;

            var binding = new EBinding();
            binding.Add(buttonUploadImage, nameof(buttonUploadImage.Click), _dynamicFeedbackViewModel.UploadImage);
            binding.Add(buttonRemoveImage, nameof(buttonRemoveImage.Click), _dynamicFeedbackViewModel.OnRemoveMediaFilesClicked);
            // Ties the button bindings to the lifecycle owner, so they are disposed with that view
            // rather than with this widget.
            binding.AutoDisposeOnDestroy(_viewLifecycleOwner);

            // Initial draw for files that were already in the collection before the subscription
            // was made.
            ChangeMediaFilesView(_dynamicFeedbackViewModel.MediaFiles);
        }

        private void ChangeMediaFilesTrigger(object sender, NotifyCollectionChangedEventArgs e)
        {
            ChangeMediaFilesView(_dynamicFeedbackViewModel.MediaFiles);
        }

        /// <summary>
        /// Rebuilds from scratch rather than diffing: with three files, three RelativeLayouts are
        /// added, each holding a 350x350 centre-cropped image and a 60x60 cross.
        /// </summary>
        private void ChangeMediaFilesView(ObservableRangeCollection<Plugin.Media.Abstractions.MediaFile> mediaFiles)
        {
            _mediaFilesView.RemoveAllViews();
            var counterId = 0;
            foreach (var mediaFile in mediaFiles)
            {
                var rel = new RelativeLayout(Context);
                var img = new ImageView(Context);
                img.SetScaleType(ImageView.ScaleType.CenterCrop);
                var layoutParams = new LinearLayout.LayoutParams(350, 350);
                layoutParams.SetMargins(0, 32, 18, 0);
                img.LayoutParameters = layoutParams;
                img.SetBackgroundResource(Resource.Drawable.background_label);
                img.ClipToOutline = true;
                img.SetImageBitmap(BitmapFactory.DecodeFile(mediaFile.Path));
                rel.AddView(img);

                var crossImageView = new ImageView(Context);
                var layoutParamsCross = new LinearLayout.LayoutParams(60, 60);
                // A left margin of 308 with a width of 60 spans 308 to 368, so the cross overlaps
                // the right edge of the 350-wide thumbnail.
                layoutParamsCross.SetMargins(308, 0, 0, 350);
                crossImageView.LayoutParameters = layoutParamsCross;
                // The id is the item's position and restarts at 0 on every redraw.
                crossImageView.Id = counterId;
                crossImageView.SetImageResource(Resource.Drawable.cross_icon_for_images);
                rel.AddView(crossImageView);

                _mediaFilesView.AddView(rel);
                counterId++;
                var binding = new EBinding();
                // The lambda captures this iteration's mediaFile, so each cross removes only its
                // own file.
                binding.Add(crossImageView, nameof(crossImageView.Click), () => RemoveImage(mediaFile));
                binding.AutoDisposeOnDestroy(_viewLifecycleOwner);
            }

            // A collection with at least one file makes the group visible, and an empty one hides
            // it.
            _filesInteractionGroup.Visibility = mediaFiles.Count != 0 ? Converter.BoolToVisible(true) : Converter.BoolToVisible(false);
        }

        private void RemoveImage(Plugin.Media.Abstractions.MediaFile file)
        {
            // This is set before removal, so removing the last remaining file hides the group. The
            // redraw after a successful Remove sets the visibility again.
            _filesInteractionGroup.Visibility = !(_dynamicFeedbackViewModel.MediaFiles.Count == 1) ? Converter.BoolToVisible(true) : Converter.BoolToVisible(false);
            if (_dynamicFeedbackViewModel.MediaFiles.Remove(file))
                ChangeMediaFilesView(_dynamicFeedbackViewModel.MediaFiles);
        }
    }
}
