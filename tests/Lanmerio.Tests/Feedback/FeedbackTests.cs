/*
 * Fills in and sends the feedback form described by the server, reached from the profile, and
 * checks what the server's FeedbackState stored: the message's category, text and attachments.
 * Gallery, a fake IMedia installed through CrossMedia.Current, makes a photo pick return a file
 * the test wrote. Each test first counts the server's messages, then waits for the count to grow
 * or checks that it stayed the same. A fourth test holds a press on the version label to send the
 * log spreadsheet the same way, and every test ends in Leave from finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.TextField;
using Lanmerio.Android;
using Lanmerio.Backend;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xunit;
using static Lanmerio.Tests.Profile.ProfileSteps;

namespace Lanmerio.Tests.Feedback
{
    public class FeedbackTests
    {
        /// <summary>
        /// Looks up the server's FeedbackState in its service provider; yields null when
        /// TestApp.Container is null.
        /// </summary>
        private static FeedbackState Server => TestApp.Container != null ? (FeedbackState)TestApp.Server.App.Services.GetService(typeof(FeedbackState)) : null;

        [Fact]
        public void Feedback_TheServersForm_FilledWithATopicADateAndAPhoto_IsSentAndStored()
        {
            // A fresh file name on each run keeps runs from reading each other's photo.
            var photo = Path.Combine(Path.GetTempPath(), $"receipt-{Guid.NewGuid():N}.jpg");
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0x01, 0x02 });
            // The message count before sending; the wait below looks for a higher count, so
            // messages from earlier tests don't count.
            var sent = Server.Messages.Count;
            try
            {
                var form = OpenForm();
                ChooseTopic(form, "Качество товара");
                form.FindViewById<EditText>(Resource.Id.editText).Text = "01.12.2026";
                // Installed before the upload button is clicked, so the app's picker returns the
                // file written above.
                CrossMedia.Current = new Gallery(photo);
                form.FindViewById(Resource.Id.buttonUploadImage).PerformClick();
                // One child in the media view means the photo has been attached to the form.
                Assert.True(TestApp.WaitFor(() => form.FindViewById<LinearLayout>(Resource.Id.mediaFilesView).ChildCount == 1));
                form.FindViewById<CheckBox>(Resource.Id.userAgreementCheckbox).Checked = true;

                form.FindViewById(Resource.Id.sendComplaint).PerformClick();

                Assert.True(TestApp.WaitFor(() => Server.Messages.Count > sent));
                var message = Server.Messages.Last();
                // The chosen topic must arrive as category 2, and the typed date as text after its
                // label.
                Assert.Equal(2, message.CategoryId);
                Assert.Equal("Дата покупки: 01.12.2026", message.Text);
                // The stored attachment's bytes must equal the file's, and Single asserts there is
                // exactly one attachment.
                Assert.Equal(File.ReadAllBytes(photo), Server.Attachments[Assert.Single(message.Attachments).Id].Content);
                // After sending, the app must return to the profile screen.
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "ProfileFragment"));
            }
            finally
            {
                // A Gallery with no path reports photo picking as unsupported, so the file is not
                // offered after this test.
                CrossMedia.Current = new Gallery(null);
                Leave();
            }
        }

        [Fact]
        public void Feedback_WithTheDateLeftEmpty_IsRefusedWithTheFieldsMessage_AndNotSent()
        {
            var sent = Server.Messages.Count;
            try
            {
                var form = OpenForm();
                ChooseTopic(form, "Заказ и доставка");
                form.FindViewById<CheckBox>(Resource.Id.userAgreementCheckbox).Checked = true;

                form.FindViewById(Resource.Id.sendComplaint).PerformClick();

                var field = form.FindViewById<TextInputLayout>(Resource.Id.editTextInputLayout);
                // Left empty, the date field gets the required-field message on its input layout.
                Assert.True(TestApp.WaitFor(() => field.Error == "Заполните поле"));
                // Nothing reaches the server, and the form stays the current screen.
                Assert.Equal(sent, Server.Messages.Count);
                Assert.Equal("DynamicFeedbackFragment", TestApp.CurrentScreen().GetType().Name);
            }
            finally
            {
                Leave();
            }
        }

        [Fact]
        public void SupportChat_FromTheProfile_SendsTheFormWithoutATopic()
        {
            var sent = Server.Messages.Count;
            try
            {
                OpenProfile();
                var form = Tap(Resource.Id.ncv_chat, "ChatFragment").RequireView();
                Assert.True(TestApp.WaitFor(() => form.FindViewById(Resource.Id.editText) != null));
                // The chat form hides the topics widget, so the sent message carries category 0.
                Assert.Equal(ViewStates.Gone, form.FindViewById(Resource.Id.CategoriesAndTopicsWidget).Visibility);
                form.FindViewById<EditText>(Resource.Id.editText).Text = "02.12.2026";
                form.FindViewById<CheckBox>(Resource.Id.userAgreementCheckbox).Checked = true;

                form.FindViewById(Resource.Id.sendComplaint).PerformClick();

                Assert.True(TestApp.WaitFor(() => Server.Messages.Count > sent));
                Assert.Equal((0, "Дата покупки: 02.12.2026"), (Server.Messages.Last().CategoryId, Server.Messages.Last().Text));
            }
            finally
            {
                Leave();
            }
        }

        [Fact]
        public void Logs_HoldingTheVersionFiveSeconds_SendsTheLogSpreadsheetAsFeedback()
        {
            var sent = Server.Messages.Count;
            try
            {
                var profile = OpenProfile();
                var version = profile.RequireView().FindViewById(Resource.Id.tv_version);
                // A down event at time 0 and an up event 5300 ms later, with a real sleep between
                // them, make a hold longer than five seconds.
                version.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0));
                Thread.Sleep(5300);
                version.DispatchTouchEvent(MotionEvent.Obtain(0, 5300, MotionEventActions.Up, 0, 0, 0));

                Assert.True(TestApp.WaitFor(() => Server.Messages.Count > sent));
                var message = Server.Messages.Last();
                // Logs must arrive as a message with the text Логи and category 3.
                Assert.Equal(("Логи", 3), (message.Text, message.CategoryId));
                // The single attachment is deconstructed into its file name and its bytes.
                var (name, content) = Server.Attachments[Assert.Single(message.Attachments).Id];
                Assert.Equal("log.xlsx", name);
                Assert.Equal((byte)'P', content[0]); // a spreadsheet is a zip
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// The profile's "write to us" row, waited for until the server's form (its date field) shows.
        /// </summary>
        private static View OpenForm()
        {
            OpenProfile();
            var form = Tap(Resource.Id.ncv_write, "DynamicFeedbackFragment").RequireView();
            // The form is built from the server's description, so its date field shows up only
            // after that arrives; waiting for it is the readiness check.
            Assert.True(TestApp.WaitFor(() => form.FindViewById(Resource.Id.editText) != null));
            return form;
        }

        private static void ChooseTopic(View form, string topic)
        {
            var topics = form.FindViewById<RecyclerView>(Resource.Id.categoriesRecyclerView);
            // Three topics must be listed before one is picked by name; Single throws if two share
            // the same name.
            Assert.True(TestApp.WaitFor(() => topics.Holders.Count == 3));
            topics.Holders.Single(h => h.ItemView.FindViewById<TextView>(Resource.Id.categoryName).Text == topic).ItemView.PerformClick();
        }

        /// <summary>
        /// The device's gallery where the user picks the given photo.
        /// </summary>
        private sealed class Gallery : IMedia
        {
            private readonly string _photo;

            /// <summary>
            /// A null path turns picking off through IsPickPhotoSupported.
            /// </summary>
            public Gallery(string photo) => _photo = photo;

            public bool IsPickPhotoSupported => _photo != null;

            public Task<bool> Initialize() => Task.FromResult(true);

            /// <summary>
            /// Returns at once a MediaFile for the stored path.
            /// </summary>
            public Task<MediaFile> PickPhotoAsync() => Task.FromResult(new MediaFile(_photo));
        }
    }
}
