/*
 * Renders the form's send row, with a user agreement checkbox, its linked text and the send
 * button, all wired to the view model.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Base.WidgetBases;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.DynamicFeedback;
using EBind;
using Google.Android.Material.CheckBox;

namespace Lanmerio.Android.DynamicFeedback.Controls
{
	public class SendButtonView : LinearLayoutWidgetBase
	{
		public SendButtonView(Context context, DynamicFeedbackViewModel dynamicFeedbackViewModel,
			ILifecycleOwner viewLifecycleOwner) : base(context)
		{
			var view = View.Inflate(context, Resource.Layout.item_message_complaint_button, this);
			var userAgreementCheckbox = view.FindViewById<MaterialCheckBox>(Resource.Id.userAgreementCheckbox);
			var userAgreementText = view.FindViewById<TextView>(Resource.Id.userAgreementText);
			var sendButton = view.FindViewById<Button>(Resource.Id.sendComplaint);

			// The checkbox gets its starting state directly, before the bindings below keep it
			// tied to IsUserAgreed.
			userAgreementCheckbox.Checked = dynamicFeedbackViewModel.IsUserAgreed;
			userAgreementText.AddLinkedText(dynamicFeedbackViewModel.AcceptanceText);

			var bindings = new EBinding();
			// The send button stays disabled while IsUserAgreed is false, so sending requires
			// agreement first.
			bindings.Add(() => sendButton.Enabled == dynamicFeedbackViewModel.IsUserAgreed);
			bindings.Add(() => userAgreementCheckbox.Checked == dynamicFeedbackViewModel.IsUserAgreed);
			// Each button click calls the view model's OnSendClicked.
			bindings.Add(sendButton, "Click", dynamicFeedbackViewModel.OnSendClicked);
			bindings.AutoDisposeOnDestroy(viewLifecycleOwner);
		}
	}
}
