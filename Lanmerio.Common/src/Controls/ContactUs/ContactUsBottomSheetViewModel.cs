/*
 * Backs the contact-us bottom sheet. It exposes fixed titles, sends the write and call actions
 * straight to the navigation service, and turns Close calls into emissions that the view observes
 * through CloseCommand.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Navigation;

namespace Lanmerio.Common.Controls.ContactUs
{
	public class ContactUsBottomSheetViewModel : ScreenViewModel
	{
		private readonly INavigationService _navigationService;
		/// <summary>
		/// A single subject is shared by Close and every CloseCommand subscriber.
		/// </summary>
		private readonly Subject<Unit> _close = new Subject<Unit>();

		public ContactUsBottomSheetViewModel(INavigationService navigationService)
		{
			_navigationService = navigationService;
		}
		
		public string SheetTitle => "Связаться с нами";
		
		public void Close()
		{
			_close.OnNext(Unit.Default);
		}

		public IObservable<Unit> CloseCommand
			=> _close.Debounce();

		public string WriteButtonTitle => "Написать";
		
		public void Write()
		{
			_navigationService.WriteFeedback();
		}

		public string CallButtonTitle => "Позвонить";
		
		public void Call()
		{
			_navigationService.CallToLanmerioSupport();
		}
	}
}
