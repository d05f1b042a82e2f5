/*
 * Drives the feedback form screen. Start loads the form's fields and topic list from the server;
 * the user fills in the fields, picks photos and ticks consent. Sending uploads each photo in turn
 * to get an attachment id. It then posts one message built from the fields, the delivery city, the
 * profile's email and name and the chosen topic, and closes the screen on success. Every server
 * call goes through Request, which fetches the udid from the admin tool authorizer first and turns
 * errors into domain errors that are shown in a snackbar.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Feedback;
using Lanmerio.Common.Feedback.DTO;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using CSharpFunctionalExtensions;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace Lanmerio.Common.DynamicFeedback
{
    /// <summary>
    /// The feedback form screen, opened with the form kind and the case it was opened for. The
    /// form holds its fields, a category from the server's list when topics are offered, attached
    /// photos (picked from the gallery) and the consent box; sending uploads the photos, then posts
    /// the message.
    /// </summary>
    public class DynamicFeedbackViewModel : ScreenViewModel
    {
        /// <summary>
        /// Set by Validate as the error text under each blank field.
        /// </summary>
        private const string RequiredFieldError = "Заполните поле";

        private readonly Parameter _parameter;
        private readonly IUserContext _userContext;
        private readonly IEcomContext _ecomContext;
        private readonly IFeedbackApi _api;
        private readonly IAdminToolAuthorizer _authorizer;
        private readonly IRequestExecutor _requestExecutor;
        private readonly IInfoMessageService _messageService;
        /// <summary>
        /// Consent state; Send does nothing while it is false.
        /// </summary>
        private bool _isUserAgreed;
        /// <summary>
        /// Keeps Send from starting again while a run is still waiting on the server, as after a
        /// double tap.
        /// </summary>
        private bool _inProgress;
        private FeedbackCategory _selectedCategory;

        public DynamicFeedbackViewModel(
            Parameter parameter,
            IUserContext userContext,
            IEcomContext ecomContext,
            IFeedbackApi api,
            IAdminToolAuthorizer authorizer,
            IRequestExecutor requestExecutor,
            IInfoMessageService messageService)
        {
            _parameter = parameter;
            _userContext = userContext;
            _ecomContext = ecomContext;
            _api = api;
            _authorizer = authorizer;
            _requestExecutor = requestExecutor;
            _messageService = messageService;

            // {0} is filled with the link text, and tapping it opens the personal data processing
            // policy through OpenInfoPageCommand.
            AcceptanceText = new LinkedText(
                "Я соглашаюсь с {0}",
                "политикой обработки персональных данных",
                () => OpenInfoPageCommand.Trigger(new InfoPageViewModel.Parameter(InfoType.PersonalDataProcessingPolicy)));
        }

        /// <summary>
        /// Only in this state does Validate require a topic.
        /// </summary>
        public bool WithTopicAndCategory => _parameter.State == FeedbackState.WithTopicAndCategory;

        /// <summary>
        /// Uses the profile's first name when it is not blank; a blank name or a null profile gets
        /// the greeting without a name.
        /// </summary>
        public string GreetingsString => string.IsNullOrWhiteSpace(_userContext.Profile?.FirstName)
            ? "Здравствуйте! Расскажите, что случилось, и мы ответим на ваш e-mail."
            : $"Здравствуйте, {_userContext.Profile.FirstName}! Расскажите, что случилось, и мы ответим на ваш e-mail.";

        /// <summary>
        /// The formats the date fields' masks take (see FieldItemViewModel.Mask).
        /// </summary>
        public string DatePlaceholder => "ДД.ММ.ГГГГ";

        public string DateTimePlaceholder => "ДД.ММ.ГГГГ ЧЧ:ММ";

        /// <summary>
        /// The Return state warns that photos of the item and the receipt are required; every other
        /// state warns against sending card data and passwords.
        /// </summary>
        public string WarningViewMessage => _parameter.State == FeedbackState.Return
            ? "Приложите фото товара и чека: без них возврат рассмотреть не получится."
            : "Не указывайте в обращении данные банковских карт и пароли.";

        public string CategoriesTitle => "Тема обращения";

        public LinkedText AcceptanceText { get; }

        public bool IsUserAgreed
        {
            get => _isUserAgreed;
            set => SetProperty(ref _isUserAgreed, value);
        }

        /// <summary>
        /// Rebuilt by LoadCategories from the server's field list and read by Validate and
        /// MessageText.
        /// </summary>
        public ObservableRangeCollection<FieldItemViewModel> Fields { get; } = new ObservableRangeCollection<FieldItemViewModel>();

        public ObservableRangeCollection<FeedbackCategory> Categories { get; } = new ObservableRangeCollection<FeedbackCategory>();

        public FeedbackCategory SelectedCategory
        {
            get => _selectedCategory;
            set => SetProperty(ref _selectedCategory, value);
        }

        /// <summary>
        /// Photos to upload when the form is sent, kept unique by file path.
        /// </summary>
        public ObservableRangeCollection<MediaFile> MediaFiles { get; } = new ObservableRangeCollection<MediaFile>();

        public UICommand<InfoPageViewModel.Parameter> OpenInfoPageCommand { get; } = new UICommand<InfoPageViewModel.Parameter>();

        public UICommand CloseCommand { get; } = new UICommand();

        protected override string ScreenName => "feedback";

        public override async Task Start()
        {
            await base.Start();

            // The server's form fields are asked for in every state; its topics show only where
            // the form offers them.
            await LoadCategories();
        }

        public void UploadImage() => RunTask(PickImage());

        /// <summary>
        /// The picked photo joins the attachments; a cancelled pick, or a device without a
        /// gallery, adds nothing.
        /// </summary>
        private async Task PickImage()
        {
            // The media plugin has to be initialized before IsPickPhotoSupported is checked.
            await CrossMedia.Current.Initialize();
            if (!CrossMedia.Current.IsPickPhotoSupported)
            {
                _messageService.ShowSnackbar("Выбор фото недоступен на этом устройстве", SnackbarImage.Error);
                return;
            }

            var file = await CrossMedia.Current.PickPhotoAsync();
            // Picking a file that is already attached leaves a single entry, since files are
            // compared by path.
            if (file != null && MediaFiles.All(f => f.Path != file.Path))
            {
                MediaFiles.Add(file);
            }
        }

        /// <summary>
        /// Removes all attachments together.
        /// </summary>
        public void OnRemoveMediaFilesClicked() => MediaFiles.Clear();

        public void OnSendClicked() => RunTask(Send());

        private async Task LoadCategories()
        {
            // The config request uses Request's default error mapping.
            var result = await Request(udid => _requestExecutor.Execute(ct => _api.Config(udid, ct)));
            // On failure the error is shown and both lists keep their previous content.
            if (result.IsFailure)
            {
                ShowError(result.Error);
                return;
            }

            // Null arrays from the server count as empty, and ReplaceRange swaps the whole
            // content, so loading again never duplicates entries.
            Categories.ReplaceRange(result.Value.Categories ?? new FeedbackCategory[0]);
            Fields.ReplaceRange((result.Value.Fields ?? new FeedbackField[0]).Select(field => new FieldItemViewModel(field.Type, field.Name)));
        }

        /// <summary>
        /// An empty field, or no topic where one is asked for, stops the sending with the field's
        /// error; otherwise the photos are uploaded one by one and the message goes with their ids.
        /// </summary>
        private async Task Send()
        {
            // A missing consent or a send already running returns silently; Validate runs only
            // after both checks pass, so its errors appear only then.
            if (_inProgress || !IsUserAgreed || !Validate())
            {
                return;
            }

            // Set before the first await, so a second tap during the uploads is turned away.
            _inProgress = true;
            try
            {
                var attachments = new List<FeedbackAttachment>();
                // Iterates a copy, so clearing MediaFiles while an upload is awaited cannot break
                // the loop.
                foreach (var file in MediaFiles.ToList())
                {
                    var upload = await UploadAttachment(file);
                    // One failed upload stops the send: the error is shown and no message is
                    // posted.
                    if (upload.IsFailure)
                    {
                        ShowError(upload.Error);
                        return;
                    }

                    attachments.Add(new FeedbackAttachment(upload.Value));
                }

                // With no topic chosen the category id is 0; urgent is always false.
                var message = new FeedbackMessage(
                    City(),
                    _userContext.Profile?.Email ?? string.Empty,
                    _userContext.Profile?.FullName ?? string.Empty,
                    SelectedCategory?.Id ?? 0,
                    MessageText(),
                    urgent: false,
                    attachments: attachments.ToArray());

                // Errors from sending are mapped through ToFeedbackError instead of the default
                // mapping.
                var sent = await Request(udid => _requestExecutor.Execute(ct => _api.Feedback(message, udid, ct)), e => e.ToFeedbackError());
                if (sent.IsFailure)
                {
                    ShowError(sent.Error);
                    return;
                }

                _messageService.ShowSnackbar("Обращение отправлено", SnackbarImage.Succesful);
                CloseCommand.Trigger();
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, so the form can be
                // sent again.
                _inProgress = false;
            }
        }

        /// <summary>
        /// Checks every field rather than stopping at the first, so all blank fields show their
        /// error at once; the topic is checked after them.
        /// </summary>
        private bool Validate()
        {
            var valid = true;
            foreach (var field in Fields.Where(f => string.IsNullOrWhiteSpace(f.Text)))
            {
                field.ErrorText = RequiredFieldError;
                valid = false;
            }

            if (WithTopicAndCategory && SelectedCategory == null)
            {
                _messageService.ShowSnackbar("Выберите тему обращения", SnackbarImage.Error);
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Joins each field as hint and text, one per line; hints Order and Comment with texts 123
        /// and Late give "Order: 123\nComment: Late".
        /// </summary>
        private string MessageText() => string.Join("\n", Fields.Select(f => $"{f.Hint}: {f.Text}"));

        /// <summary>
        /// The city always has id 0; with no delivery address, or with null parts, the name and
        /// guid are empty.
        /// </summary>
        private FeedbackCity City()
        {
            var address = _ecomContext.DeliveryAddress;
            return address is null
                ? new FeedbackCity(0, string.Empty, string.Empty)
                : new FeedbackCity(0, address.City ?? string.Empty, address.CityGuid?.ToString() ?? string.Empty);
        }

        private async Task<Result<int, DomainError>> UploadAttachment(MediaFile file)
        {
            // using var keeps the file open until the method returns, which is after the awaited
            // upload has read it.
            using var stream = File.OpenRead(file.Path);
            var part = new Refit.StreamPart(stream, Path.GetFileName(file.Path), "image/jpeg");
            var result = await Request(udid => _requestExecutor.Execute(ct => _api.FeedbackAttachment(part, udid, ct)), e => e.ToFeedbackAttachmentError());
            // The id from the server's response becomes the attachment id that Send puts in the
            // message.
            return result.Map(response => response.Id);
        }

        private async Task<Result<T, DomainError>> Request<T>(
            System.Func<string, Task<Result<T, Base.Errors.Service.ServiceError>>> request,
            System.Func<Base.Errors.Service.ServiceError, DomainError> mapError = null)
        {
            // If the udid cannot be obtained, the request is never made and the udid error is
            // returned as a base domain error.
            var udid = await _authorizer.UdidKey();
            if (udid.IsFailure)
            {
                return Result.Failure<T, DomainError>(udid.Error.ToBaseDomainError());
            }

            var result = await request(udid.Value);
            // Service errors go through mapError when one is given, and through ToBaseDomainError
            // otherwise.
            return result.MapError(mapError ?? (e => e.ToBaseDomainError()));
        }

        /// <summary>
        /// A blank error message falls back to the unknown-error title.
        /// </summary>
        private void ShowError(DomainError error) =>
            _messageService.ShowSnackbar(
                string.IsNullOrWhiteSpace(error.Message) ? DefaultErrorTranslator.UNKNOWN_TITLE : error.Message,
                SnackbarImage.Error);

        /// <summary>
        /// Opening arguments: State picks the form variant, such as a required topic or the return
        /// warning, and ForCase is stored as given.
        /// </summary>
        public class Parameter
        {
            public Parameter(FeedbackState state, ForCase? forCase = null)
            {
                State = state;
                ForCase = forCase;
            }

            public FeedbackState State { get; }

            public ForCase? ForCase { get; }
        }
    }
}
