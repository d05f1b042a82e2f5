/*
 * Records app log events as delimited CSV lines through NLog and turns the stored logs into an
 * Excel sheet that can be shared or uploaded as feedback. Log builds an event whose properties
 * fill the CSV columns and queues its write. The first queued write configures NLog, deletes files
 * of older log versions and creates the current log file. Reading suspends logging, parses the zip
 * archives and the live CSV of the current version with CsvHelper and LogMap, then appends size
 * statistics and app and device details. CreateLogFile turns those records into the sheet used by
 * both ExportLogs and SendLogs, while Statistics separately totals file sizes under the app data
 * directory.
 */
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Common;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Feedback;
using Lanmerio.Common.Feedback.DTO;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using AsyncAwaitBestPractices;
using CsvHelper;
using CsvHelper.Configuration;
using DryIoc;
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using NLog.Targets.Wrappers;
using CSharpFunctionalExtensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reactive;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Lanmerio.Common.Logs
{
	internal class LogService : ILogService
	{
		/// <summary>
		/// Divisor for the size statistics; 5242880 bytes prints as "5.00 MB".
		/// </summary>
		private const double ONE_MEGABYTE = 1048576; // 1024 kBytes

		private const string ARCHIVE_EXTENSION = ".zip";
		private const bool COLLECT_FILE_STATISTICS = false;

		/// <summary>
		/// Longest name or description kept, in characters; longer text is cut to its first 32768
		/// characters before it is logged.
		/// </summary>
		private const int MAX_INFO_PER_CELL = 32768;

		/// <summary>
		/// The version becomes part of every log file name: version 1 gives log1.csv and archives
		/// log1.zip or log1.N.zip. Raising it makes ClearOldLogVersions delete the files of lower
		/// versions.
		/// </summary>
		private const int _logVersion = 1; // increment this every time log message format is changed

		/// <summary>
		/// The writer's CsvLayout and the reader's CsvConfiguration both use this separator, so a
		/// line splits back into the six columns that LogMap indexes.
		/// </summary>
		private const string _logCsvDelimiter = "-!-";

		private readonly IFeedbackApi _api;
		private readonly IAdminToolAuthorizer _authorizer;
		private readonly IExcelService _excelService;
		private readonly IPolicyProvider _policyProvider;
		private readonly string _logFilepath;
		private readonly string _logExcelFilepath;
		private readonly string _directory;
		/// <summary>
		/// Every write goes through this queue as a LogAsync call, so the one-time setup in
		/// InitLogger also happens there and not on the caller's path.
		/// </summary>
		private readonly TaskQueue _logWriteQueue = new TaskQueue();

		/// <summary>
		/// Stays null until the first queued write runs InitLogger.
		/// </summary>
		private Logger _logger;

		public LogService(IFeedbackApi api, IAdminToolAuthorizer authorizer, IExcelService excelService, IPolicyProvider policyProvider)
		{
			_api = api;
			_authorizer = authorizer;
			_excelService = excelService;
			_policyProvider = policyProvider;

			// Log files and the exported sheet all live in this personal folder.
			_directory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			_logFilepath = GetLogFileNameOfVersion(_directory, _logVersion);
			_logExcelFilepath = Path.Combine(_directory, "log.xlsx");
		}

		public void LogInfo(string name, string description, LogType logType, SystemType systemType)
		{
			Log(name, description, LogLevel.Info, logType, systemType);
		}

		public void LogError(string name, string description, LogType logType, SystemType systemType)
		{
			Log(name, description, LogLevel.Error, logType, systemType);
		}

		public void Log(string name, string description, LogLevel logLevel, LogType logType, SystemType systemType)
		{
			var nLogLevel = logLevel == LogLevel.Info ? NLog.LogLevel.Info : NLog.LogLevel.Error;

			// The message text is a fixed placeholder; the layout only prints the event-context
			// properties added below, whose keys must match the item names in InitLogger.
			var logEvent = new LogEventInfo(nLogLevel, "MainLogTarget", CultureInfo.InvariantCulture, "CustomValue", Array.Empty<object>());
			logEvent.Properties.Add("date", DateTime.UtcNow);
			logEvent.Properties.Add("name", EnsureMaxLength(name));
			logEvent.Properties.Add("logLevel", logLevel);
			logEvent.Properties.Add("logType", logType);
			logEvent.Properties.Add("systemType", systemType);
			logEvent.Properties.Add("description", EnsureMaxLength(description));

			// The console copy shows the untruncated name and description.
			System.Console.WriteLine($"Log Event>> {DateTime.UtcNow} {name} {logLevel} {logType} {systemType} {description}");

			// The write is not awaited, so Log returns at once; name and description must be
			// non-null because EnsureMaxLength reads their Length.
			_logWriteQueue.Enqueue(() => LogAsync(logEvent)).SafeFireAndForget();

			string EnsureMaxLength(string message) => message.Length <= MAX_INFO_PER_CELL ? message : message.Substring(0, MAX_INFO_PER_CELL);
		}

		private Task LogAsync(LogEventInfo logEvent)
		{
			// Both branches log the same way; the first one only sets up NLog beforehand.
			if (_logger is null) {
				InitLogger();
				_logger.Log(logEvent);
				return Task.CompletedTask;
			}
			else {
				_logger.Log(logEvent);
				return Task.CompletedTask;
			}
		}

		private void InitLogger()
		{
			// Runs before the target is built, so files of older versions are gone before this
			// version starts writing.
			ClearOldLogVersions();

			if (!File.Exists(_logFilepath)) {
				// Creates an empty file so the file exists for reading even before NLog has
				// written anything.
				using (var fs = File.Create(_logFilepath)) { }
			}

			var fileTarget = new FileTarget {
				Name = "MainLogTarget",
				FileName = _logFilepath,
				Layout = new CsvLayout {
					WithHeader = false,
					Columns = {
						new CsvColumn("date", "${event-context:item=date}"),
						new CsvColumn("name", "${event-context:item=name}"),
						new CsvColumn("logLevel", "${event-context:item=logLevel}"),
						new CsvColumn("logType", "${event-context:item=logType}"),
						new CsvColumn("systemType", "${event-context:item=systemType}"),
						new CsvColumn("description", "${event-context:item=description}")
					},
					Delimiter = CsvColumnDelimiterMode.Custom,
					CustomColumnDelimiter = _logCsvDelimiter,
				},
				ConcurrentWrites = true,
				KeepFileOpen = false,
				ArchiveAboveSize = 5 * 1024 * 1024, // when the log file reaches 5 Mb, it is archived
				MaxArchiveFiles = 10, //How much archives may be created
				EnableArchiveFileCompression = true
			};

			var asyncWrappedFileTarget = new AsyncTargetWrapper(fileTarget);
			var config = new LoggingConfiguration();
			// Replaces NLog's global configuration, so the async-wrapped file target becomes the
			// only target; the rule range covers both Info and Error.
			config.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Fatal, asyncWrappedFileTarget);
			NLog.LogManager.Configuration = config;

			_logger = LogManager.GetCurrentClassLogger();

			// This startup entry is queued like any other event; by the time it is written _logger
			// is set, so initialization does not run again.
			LogInfo("Запуск приложения", "Запущено приложение и служба логирования", LogType.UserAction, SystemType.MobileApp);
		}

		/// <summary>
		/// Field indexes 0 to 5 must follow the column order of the CsvLayout in InitLogger: date,
		/// name, logLevel, logType, systemType, description.
		/// </summary>
		private sealed class LogMap : ClassMap<Log>
		{
			public LogMap()
			{
				//https://joshclose.github.io/CsvHelper/examples/configuration/class-maps/
				Map(m => m.DateTime).Index(0).Convert(s => ParseDateTime(s.Row.GetField(0)));
				Map(m => m.Name).Index(1);
				Map(m => m.LogLevel).Index(2).Convert(s => ParseEnum<LogLevel>(s.Row.GetField(2)));
				Map(m => m.LogType).Index(3).Convert(s => ParseEnum<LogType>(s.Row.GetField(3)));
				Map(m => m.SystemType).Index(4).Convert(s => ParseEnum<SystemType>(s.Row.GetField(4)));
				Map(m => m.Description).Index(5);
			}

			private DateTime ParseDateTime(string v)
			{
				if (string.IsNullOrEmpty(v))
					return default;

				// Tries the invariant culture first and falls back to the current culture's rules.
				if (DateTime.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateTime))
					return dateTime;

				return DateTime.Parse(v);
			}

			private T ParseEnum<T>(string input) where T : struct
			{
				// Enum fields were written as enum names, so "Error" parses back; an empty or
				// unknown value gives the enum's default.
				if (!string.IsNullOrEmpty(input) && Enum.TryParse(input, out T result))
					return result;

				return default;
			}
		}

		private async Task<List<Log>> ReadLogAsync() //Async version
		{
			var records = new List<Log>();
			var totalDataLength = 0L;
			var output = new StringBuilder();

			// stop logging to log file, otherwise this method will read current log file and new log files being written simultaneously
			using (LogManager.SuspendLogging()) {
				// Order returned: log1.zip, then log1.N.zip by ascending N, then log1.csv, so the
				// live file is read last.
				var logFiles = GetLogsOfVersion(_directory, _logVersion);

				foreach (var filePath in logFiles) {
					if (!File.Exists(filePath))
						continue;

					using var stream = File.OpenRead(filePath);
					{
						totalDataLength += stream.Length;
						output.AppendLine($"{filePath} : {stream.Length / ONE_MEGABYTE:F2} MB == {stream.Length} bytes");

						// Archives are read entry by entry; the continue at the end of the try
						// stops the same stream from also being parsed as plain CSV.
						if (Path.GetExtension(filePath) == ARCHIVE_EXTENSION) {
							try {
								// leaveOpen is true because the outer using owns the file stream.
								using var archive = new ZipArchive(stream, ZipArchiveMode.Read, true);
								foreach (var entry in archive.Entries) {
									using var entryStream = entry.Open();
									await ReadLogRecordsAsync(records, entryStream);
								}
								continue;
							}
							catch (Exception e) {
								output.AppendLine("got exception while reading archive file: [" + filePath + "]");
								output.AppendLine(e.Message);
								// A broken archive only adds a note to the statistics; records
								// already read from its earlier entries stay in the list.
								continue;
							}
						}

						await ReadLogRecordsAsync(records, stream);
					}
				}
			}

			output.AppendLine($"total: {totalDataLength / ONE_MEGABYTE:F2} MB == {totalDataLength} bytes");
			// The statistics lines are returned as an extra log record, after all records read
			// from files.
			records.Add(new Log {
				DateTime = DateTime.UtcNow,
				Name = "Log usage statistics",
				Description = output.ToString(),
				LogLevel = LogLevel.Info,
				LogType = LogType.UserAction,
				SystemType = SystemType.MobileApp,
			});

			// Android reports VersionString, other platforms BuildString.
			var appVersion = DeviceInfo.Platform == DevicePlatform.Android
					? AppInfo.VersionString
					: AppInfo.BuildString;
			var osInfo = $"OS {DeviceInfo.Platform} {DeviceInfo.VersionString}, ";
			var deviceInfo = $"Device {DeviceInfo.Manufacturer} {DeviceInfo.Model}";
			records.Add(new Log {
				DateTime = DateTime.UtcNow,
				Name = "App And Device Info",
				Description = $"App Version {appVersion}, " + osInfo + deviceInfo,
				LogLevel = LogLevel.Info,
				LogType = LogType.UserAction,
				SystemType = SystemType.MobileApp,
			});

			return records;
		}

		private static async Task ReadLogRecordsAsync(List<Log> records, Stream stream)
		{
			using var reader = new StreamReader(stream);
			{
				// Matches the writer: custom delimiter and no header row, with LogMap doing the
				// per-column conversion.
				using (var csv = new CsvReader(reader, new CsvConfiguration(CultureInfo.InvariantCulture)
				{
					Delimiter = _logCsvDelimiter,
					HasHeaderRecord = false,
				}, false)) {
					csv.Context.RegisterClassMap<LogMap>();
					await foreach (var rec in csv.GetRecordsAsync<Log>())
						records.Add(rec);
				}
			}
		}

		public async Task<List<Log>> ReadLogAsyncBackwards() //Async version
		{
			var records = await ReadLogAsync();
			// Reverses read order, so the two generated records come first and the live file's
			// last lines follow them.
			records.Reverse();
			return records;
		}

		public async Task<Result<Unit, DomainError>> ExportLogs()
		{
			await CreateLogFile(_logExcelFilepath);

			// Opens the platform share sheet with the spreadsheet; the file is left in place until
			// the next CreateLogFile deletes it.
			await Share.RequestAsync(new ShareFileRequest(new ShareFile(_logExcelFilepath, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")));
			return Result.Success<Unit, DomainError>(Unit.Default);
		}

		public Task<Result<Unit, DomainError>> SendLogs()
		{
			// The contexts are taken from the container at call time and not through the
			// constructor.
			var ecomContext = DryIoc.Resolver.Resolve<IEcomContext>(DI.ResolverBecauseConstructorInjectionIsNotPossible);
			var userContext = DryIoc.Resolver.Resolve<IUserContext>(DI.ResolverBecauseConstructorInjectionIsNotPossible);

			// Missing address, city, email or name is replaced by placeholder text, so the
			// overload below always gets non-empty strings.
			var feedbackCity = ecomContext.DeliveryAddress is null
						? new FeedbackCity(0, "Address not selected", "Address not selected")
						: new FeedbackCity(0, ecomContext.DeliveryAddress?.City ?? "City not specified", ecomContext.DeliveryAddress?.CityGuid?.ToString() ?? "City not specified");
			var email = userContext.Authorized
				? string.IsNullOrWhiteSpace(userContext.Profile?.Email) ? "Email not specified" : userContext.Profile.Email
				: "User not authorized";
			var fullName = userContext.Authorized
				? string.IsNullOrWhiteSpace(userContext.Profile?.FullName) ? "Name not specified" : userContext.Profile.FullName
				: "User not authorized";

			return SendLogs(feedbackCity, email, fullName);
		}

		public async Task<Result<Unit, DomainError>> SendLogs(FeedbackCity feedbackCity, string email, string fullName)
		{
			// A failed key request ends the send before any file is built.
			var tokenResult = await _authorizer.UdidKey();
			if (tokenResult.IsFailure)
				return Result.Failure<Unit, DomainError>(tokenResult.Error.ToBaseDomainError());

			await CreateLogFile(_logExcelFilepath);

			Result<FeedbackAttachmentResponseDto, ServiceError> apiAttachmentResult;
			// The stream stays open until the retried upload finishes, because the using only
			// closes after the await.
			using (var stream = new FileStream(_logExcelFilepath, FileMode.Open)) {
				apiAttachmentResult = await _policyProvider.DefaultPolicy<FeedbackAttachmentResponseDto>()
					.ExecuteAsync(t => _api.FeedbackAttachment(new Refit.StreamPart(stream, $"log.xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"), tokenResult.Value, t).CatchErrors(), CancellationToken.None)
					.ConfigureAwait(false);
			}

			// The sheet is deleted whether or not the upload succeeded.
			if (File.Exists(_logExcelFilepath))
				File.Delete(_logExcelFilepath);

			if (apiAttachmentResult.IsFailure)
				return Result.Failure<Unit, DomainError>(apiAttachmentResult.Error.ToFeedbackAttachmentError());

			var apiConfigResult = await _policyProvider.DefaultPolicy<FeedbackConfigResponseDto>()
				.ExecuteAsync(t => _api.Config(tokenResult.Value, t).CatchErrors(), CancellationToken.None)
				.ConfigureAwait(false);

			if (apiConfigResult.IsFailure)
				return Result.Failure<Unit, DomainError>(apiConfigResult.Error.ToBaseDomainError());

			// Looks up a category by its exact name; if none matches, id 0 is sent.
			var category = apiConfigResult.Value.Categories.FirstOrDefault(x => x.Name == "Логи");

			var feedback = new FeedbackMessage(
				feedbackCity,
				email,
				fullName,
				category?.Id ?? 0,
				"Логи",
				urgent: false, //обращение не эсктренное
				attachments: new[] { new FeedbackAttachment(apiAttachmentResult.Value.Id) } //вложения
				);

			var apiFeedbackResult = await _policyProvider.DefaultPolicy<FeedbackResponseDto>()
				.ExecuteAsync(t => _api.Feedback(feedback, tokenResult.Value, t).CatchErrors(), CancellationToken.None)
				.ConfigureAwait(false);
			if (apiFeedbackResult.IsFailure)
				return Result.Failure<Unit, DomainError>(apiFeedbackResult.Error.ToFeedbackError());

			return Result.Success<Unit, DomainError>(Unit.Default);
		}

		private async Task CreateLogFile(string filepath)
		{
			if (File.Exists(filepath))
				File.Delete(filepath);

			// Rows are newest first and each cell order matches the header list below; level is
			// placed after system here, unlike the CSV column order.
			var records = (await ReadLogAsync())
					.OrderByDescending(t => t.DateTime)
					.Select(x => new List<string>(){
						x.DateTime.UTCToMoscow().ToString("dd.MM.yyyy HH:mm:ss.ffff"), x.Name, x.LogType.ToString(), x.SystemType.ToString(), x.LogLevel.ToString(), x.Description
					}).ToList();

			// The old file is deleted above, so the sheet is always built fresh from the current
			// logs.
			_excelService.CreateExcelDoc(filepath,
				new List<string>() { "Дата", "Событие", "Тип", "Система", "Уровень", "Описание" },
				records);
		}

		private void ClearOldLogVersions()
		{
			void DeleteFiles(IEnumerable<string> files)
			{
				foreach (var filePath in files) {
					if (File.Exists(filePath))
						File.Delete(filePath);
				}
			}

			IReadOnlyList<string> GetUncompressedArchiveLogsOfVersion(string directory, int version)
			{
				var prefix = GetPrefix(version);
				return Directory.EnumerateFiles(directory, prefix + ".*.csv").ToList();
			}

			// first delete log.csv of previous versions
			var oldLogFilepath = System.IO.Path.Combine(_directory, "log.csv");
			// A plain log.csv without a version number is removed as well.
			if (File.Exists(oldLogFilepath)) {
				File.Delete(oldLogFilepath);
			}

			// With _logVersion 1 this loop runs zero times; at version 3 it would delete files of
			// versions 1 and 2.
			for (var version = 1; version < _logVersion; version = version + 1) {
				DeleteFiles(GetLogsOfVersion(_directory, version));
			}
			// Removes any log{v}.*.csv left for versions 0 up to the current one, the current
			// version included.
			for (var version = 0; version <= _logVersion; version = version + 1) {
				DeleteFiles(GetUncompressedArchiveLogsOfVersion(_directory, version));
			}
		}

		static string GetPrefix(int version) => "log" + version;

		static IReadOnlyList<string> GetLogsOfVersion(string directory, int version)
		{
			// For "log1.3.zip", GetFileNameWithoutExtension gives "log1.3", GetExtension gives
			// ".3", and the number parsed is 3.
			int FileIndex(string filePath) => int.Parse(Path.GetExtension(Path.GetFileNameWithoutExtension(filePath)).Substring(1));

			var prefix = GetPrefix(version);
			// The unnumbered archive comes first, then numbered ones sorted numerically, so
			// log1.10.zip follows log1.2.zip.
			var logArchives = Directory
					.EnumerateFiles(directory, prefix + ARCHIVE_EXTENSION)
					.Concat(Directory.EnumerateFiles(directory, prefix + ".*.zip").OrderBy(FileIndex)) // log*.zip sorted by index
					.ToList();
			// The live CSV path is added even if the file does not exist; callers check
			// File.Exists.
			logArchives.Add(GetLogFileNameOfVersion(directory, version));
			return logArchives;
		}

		private static string GetLogFileNameOfVersion(string directory, int version)
		{
			return Path.Combine(directory, GetPrefix(version) + ".csv");
		}
	}

	/// <summary>
	/// Builds a text report of every file size under the app data directory, with per-directory
	/// subtotals and a grand total.
	/// </summary>
	static class Statistics
	{
		const double ONE_MEGABYTE = 1048576; // 1024 kBytes; kB != kiB ~ ten percent difference

		public static string CollectAppDirectoryStatistics()
		{
			var output = new StringBuilder();
			var rootDir = FileSystem.AppDataDirectory;
			// The returned gross includes all nested directories, so the total equals the sum of
			// all file lengths.
			var gross = CollectStatisticsForDirectory(rootDir, new DirectoryInfo(rootDir), output);
			AppendSizeInfo("total: ", gross, output);
			return output.ToString();
		}
		private static long CollectStatisticsForDirectory(string directoryPath, DirectoryInfo directory, StringBuilder output)
		{
			long gross = 0;
			// Subdirectories are handled before this directory's files, so nested entries appear
			// above their parent's lines in the output.
			foreach (var child in directory.GetDirectories()) {
				var path = Path.Combine(directoryPath, child.Name);
				gross += CollectStatisticsForDirectory(path, child, output);
			}

			foreach (var file in directory.GetFiles()) {
				gross += CollectStatisticsForFile(directoryPath, file, output);
			}

			// A subtotal covers its child directories too; a folder with a 1 MB file and a 2 MB
			// subfolder shows "3.00 MB".
			AppendSizeInfo($"subtotal for directory [{directoryPath}]: ", gross, output);
			output.AppendLine();
			return gross;
		}

		private static long CollectStatisticsForFile(string directoryPath, FileInfo file, StringBuilder output)
		{
			AppendSizeInfo(Path.Combine(directoryPath, file.Name) + ": ", file.Length, output);
			return file.Length;
		}

		private static void AppendSizeInfo(string prefix, long size, StringBuilder output)
		{
			output.AppendLine($"{prefix}{size / ONE_MEGABYTE:F2} MB == {size} bytes");
		}
	}
}
