/*
 * Sends each step of an enriched actualization declaration to a remote platform and reads the
 * current declaration and a job-search referential back from it. Each save method maps its
 * statement to a DTO, posts it as UTF-8 JSON to a URL and headers taken from the platform
 * configuration, and maps a successful reply back into a declaration through the declaration
 * assembler. Failures end in one of two exceptions: a 403 whose body carries a message becomes
 * DacBlockingErrorException with that message, and every other failure is logged and becomes
 * WebServiceException. The two read methods use GET with the shared error callback and skip the
 * 403 body check.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NormeZo.Net;
using NormeZo.Net.Contents;
using NormeZo.Net.Exceptions;
using NormeZo.LoggerFacade;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Declaration;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Steps;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using prinevio.Sources.Services.EnrichedActualization.Dto.Activities;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Exceptions;
using prinevio.Sources.Services.Platform;

namespace prinevio.Sources.Services.EnrichedActualization
{
    /// <summary>
    /// Stateless apart from its injected collaborators, so one instance can serve any number of
    /// calls; every public method is an independent request with no required call order.
    /// </summary>
    public class EnrichedActualizationService : IEnrichedActualizationService
    {
        /// <summary>
        /// Shared by all instances; each log line carries the method name so the save and read
        /// paths can be told apart in the logs.
        /// </summary>
        private static readonly ILogger Logger = Log.ForContext<EnrichedActualizationService>();

        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;
        private readonly IEnrichedActualizationDeclarationAssembler _enrichedActualizationDeclarationAssembler;
        private readonly IActivitiesAssembler _activitiesAssembler;
        private readonly IJobSearchActionsAssembler _jobSearchActionsAssembler;
        private readonly IMyOtherActionsAssembler _otherActionsAssembler;
        private readonly ISpecialSituationsStepAssembler _specialSituationsStepAssembler;
        private readonly IReferentialAssembler _jobSearchReferentialAssembler;
        /// <summary>
        /// Passed only to the GET requests; the POST requests in the save methods are made without
        /// it.
        /// </summary>
        private readonly OnHttpError _onHttpError;

        /// <summary>
        /// Only stores the dependencies; none is checked for null here, so a missing one surfaces
        /// as a NullReferenceException on first use.
        /// </summary>
        public EnrichedActualizationService(IHttpService httpService, IIxsaVexPlatformConfiguration platformConfigurationService, IEnrichedActualizationDeclarationAssembler enrichedActualizationDeclarationAssembler, IActivitiesAssembler activitiesAssembler, IJobSearchActionsAssembler jobSearchActionsAssembler, IMyOtherActionsAssembler otherActionsAssembler, ISpecialSituationsStepAssembler specialSituationsStepAssembler, IReferentialAssembler jobSearchReferentialAssembler, OnHttpError onHttpError)
        {
            _httpService = httpService;
            _platformConfigurationService = platformConfigurationService;
            _enrichedActualizationDeclarationAssembler = enrichedActualizationDeclarationAssembler;
            _activitiesAssembler = activitiesAssembler;
            _jobSearchActionsAssembler = jobSearchActionsAssembler;
            _otherActionsAssembler = otherActionsAssembler;
            _specialSituationsStepAssembler = specialSituationsStepAssembler;
            _jobSearchReferentialAssembler = jobSearchReferentialAssembler;
            _onHttpError = onHttpError;
        }

        /// <summary>
        /// Posts the activities step, built from both the statement and the user; isValidated true
        /// posts to the save URL, false to the finish-later URL, and both return the declaration as
        /// the server now holds it.
        /// </summary>
        public async Task<IEnrichedActualizationDeclaration> SaveMyActivities(IMyActivitiesStatement statement, IDacUser user, bool isValidated)
        {
            // Both inputs are checked before any mapping or network call, so a null argument never
            // reaches the assembler or the server.
            if (statement == null)
            {
                throw new InvalidOperationException("Invalid null statement");
            }

            if (user == null)
            {
                throw new InvalidOperationException("Invalid null user");
            }

            // Declared outside the try so that the failure log after the catch can report the
            // status from either a non-success response or an HttpFailureException.
            HttpStatusCode statusCode;

            var dto = _activitiesAssembler.From(statement, user);
            var content = new JsonContent(dto)
                .WithCharset("UTF-8");

            try
            {
                // The headers come from MakePamHeaders(true, "application/json") on every call;
                // HttpService exceptions other than HttpFailureException are not caught here and
                // reach the caller unchanged.
                var response = await _httpService.Post<EnrichedActualizationDeclarationDto>(isValidated ?
                                                    _platformConfigurationService.EnrichedActualizationSaveActivitesUrl
                                                    : _platformConfigurationService.EnrichedActualizationFinishLaterActivitesUrl,
                                                    content,
                                                    _platformConfigurationService.MakePamHeaders(true, "application/json"));

                if (response.IsSuccess)
                {
                    return _enrichedActualizationDeclarationAssembler.FromDto(response.Data);
                }

                // A response that is not a success but threw nothing is also a failure: its status
                // is kept and control falls through to the generic error below.
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;

                // Only a 403 body is examined for a blocking error; other failure statuses go
                // straight to the generic path.
                if (exception.StatusCode == HttpStatusCode.Forbidden)
                {
                    var errorDto = ParseBlockingError(exception.HttpData);

                    // A 403 whose body does not parse, or parses without a message, is not
                    // blocking: for example a 403 with a plain-text body gives null here, logs
                    // Forbidden below and throws WebServiceException.
                    if (errorDto?.Message != null)
                    {
                        Logger.Error("EnrichedActualizationService->SaveMyActivities : Blocking Functionnal ERROR - Code = {0}", errorDto.Code);
                        throw new DacBlockingErrorException(errorDto.Message);
                    }
                }
            }

            // Unlike the read methods, the save methods throw WebServiceException without the
            // status code, so callers only see the code in the log.
            Logger.Error("EnrichedActualizationService->SaveMyActivities : Error - StatusCode = {0}", statusCode);
            throw new WebServiceException();
        }

        /// <summary>
        /// Same request and error flow as SaveMyActivities, but the DTO is built from the statement
        /// alone and no user is required.
        /// </summary>
        public async Task<IEnrichedActualizationDeclaration> SaveJobSearch(IMyJobSearchStatement statement, bool isValidated)
        {
            if (statement == null)
            {
                throw new InvalidOperationException("Invalid null statement");
            }

            HttpStatusCode statusCode;

            var dto = _jobSearchActionsAssembler.From(statement);
            var content = new JsonContent(dto)
                .WithCharset("UTF-8");

            try
            {
                var response = await _httpService.Post<EnrichedActualizationDeclarationDto>(isValidated ?
                                                    _platformConfigurationService.EnrichedActualizationSaveJobSearchUrl
                                                    : _platformConfigurationService.EnrichedActualizationFinishLaterJobSearchUrl,
                                                    content,
                                                    _platformConfigurationService.MakePamHeaders(true, "application/json"));

                if (response.IsSuccess)
                {
                    return _enrichedActualizationDeclarationAssembler.FromDto(response.Data);
                }

                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;

                if (exception.StatusCode == HttpStatusCode.Forbidden)
                {
                    var errorDto = ParseBlockingError(exception.HttpData);

                    if (errorDto?.Message != null)
                    {
                        Logger.Error("EnrichedActualizationService->SaveJobSearch : Blocking Functionnal ERROR - Code = {0}", errorDto.Code);
                        throw new DacBlockingErrorException(errorDto.Message);
                    }
                }
            }

            Logger.Error("EnrichedActualizationService->SaveJobSearch : Error - StatusCode = {0}", statusCode);
            throw new WebServiceException();
        }

        /// <summary>
        /// Has no validated or finish-later choice: it always posts to the confidence-level URL,
        /// and otherwise follows the same success and error flow as the other saves.
        /// </summary>
        public async Task<IEnrichedActualizationDeclaration> SaveOtherActions(IMyOtherActionsStatement statement)
        {
            if (statement == null)
            {
                throw new InvalidOperationException("Invalid null statement");
            }

            HttpStatusCode statusCode;

            var dto = _otherActionsAssembler.From(statement);
            var content = new JsonContent(dto)
                .WithCharset("UTF-8");

            try
            {
                var response = await _httpService.Post<EnrichedActualizationDeclarationDto>(_platformConfigurationService.EnrichedActualizationSaveConfidenceLevelUrl,
                                                                                           content,
                                                                                           _platformConfigurationService.MakePamHeaders(true, "application/json"));

                if (response.IsSuccess)
                {
                    return _enrichedActualizationDeclarationAssembler.FromDto(response.Data);
                }

                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;

                if (exception.StatusCode == HttpStatusCode.Forbidden)
                {
                    var errorDto = ParseBlockingError(exception.HttpData);

                    if (errorDto?.Message != null)
                    {
                        Logger.Error("EnrichedActualizationService->SaveOtherActions : Blocking Functionnal ERROR - Code = {0}", errorDto.Code);
                        throw new DacBlockingErrorException(errorDto.Message);
                    }
                }
            }

            Logger.Error("EnrichedActualizationService->SaveOtherActions : Error - StatusCode = {0}", statusCode);
            throw new WebServiceException();
        }

        /// <summary>
        /// Sends the three special-situation statements together as one DTO; isValidated selects
        /// between the save URL and the finish-later URL.
        /// </summary>
        public async Task<IEnrichedActualizationDeclaration> SaveSpecialSituations(ITrainingAndInternshipStatement trainingAndInternshipStatement,
                                                                                 ISickAndBirthStatement sickAndBirthStatement,
                                                                                 IDisabilityAndRetirementStatement disabilityAndRetirementStatement,
                                                                                 bool isValidated)
        {
            // All three statements are required; any single null is rejected with the same
            // message, so the message does not say which one was missing.
            if (trainingAndInternshipStatement == null || sickAndBirthStatement == null || disabilityAndRetirementStatement == null)
            {
                throw new InvalidOperationException("Invalid null statement");
            }

            HttpStatusCode statusCode;

            var dto = _specialSituationsStepAssembler.ToDto(trainingAndInternshipStatement, sickAndBirthStatement, disabilityAndRetirementStatement);
            var content = new JsonContent(dto)
                .WithCharset("UTF-8");

            try
            {
                var response = await _httpService.Post<EnrichedActualizationDeclarationDto>(isValidated ?
                                                    _platformConfigurationService.EnrichedActualizationSaveSpecialSituationsUrl
                                                    : _platformConfigurationService.EnrichedActualizationFinishLaterSpecialSituationsUrl,
                                                    content,
                                                    _platformConfigurationService.MakePamHeaders(true, "application/json"));

                if (response.IsSuccess)
                {
                    return _enrichedActualizationDeclarationAssembler.FromDto(response.Data);
                }

                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;

                if (exception.StatusCode == HttpStatusCode.Forbidden)
                {
                    var errorDto = ParseBlockingError(exception.HttpData);

                    if (errorDto?.Message != null)
                    {
                        Logger.Error("EnrichedActualizationService->SaveSpecialSituations : Blocking Functionnal ERROR - Code = {0}", errorDto.Code);
                        throw new DacBlockingErrorException(errorDto.Message);
                    }
                }
            }

            Logger.Error("EnrichedActualizationService->SaveSpecialSituations : Error - StatusCode = {0}", statusCode);
            throw new WebServiceException();
        }

        public async Task<IEnrichedActualizationDeclaration> SaveMaintainRegistration(IMaintainRegistrationStatement statement, bool isValidated)
        {
            if (statement == null)
            {
                throw new InvalidOperationException("Invalid null statement");
            }

            HttpStatusCode statusCode;

            // Built by a static method on the DTO type rather than by an injected assembler, so
            // this mapping cannot be replaced through the constructor.
            var dto = MaintainRegistrationDto.ToDto(statement);
            var content = new JsonContent(dto)
                .WithCharset("UTF-8");

            try
            {
                // When isValidated is true this step posts to the URL that validates the whole
                // declaration rather than a step-specific save URL.
                var response = await _httpService.Post<EnrichedActualizationDeclarationDto>(isValidated ?
                                                    _platformConfigurationService.EnrichedActualizationValidateDeclarationUrl
                                                    : _platformConfigurationService.EnrichedActualizationFinishLaterMaintainRegistrationUrl,
                                                    content,
                                                    _platformConfigurationService.MakePamHeaders(true, "application/json"));

                if (response.IsSuccess)
                {
                    return _enrichedActualizationDeclarationAssembler.FromDto(response.Data);
                }

                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;

                if (exception.StatusCode == HttpStatusCode.Forbidden)
                {
                    var errorDto = ParseBlockingError(exception.HttpData);

                    if (errorDto?.Message != null)
                    {
                        Logger.Error("EnrichedActualizationService->SaveMaintainRegistration : Blocking Functionnal ERROR - Code = {0}", errorDto.Code);
                        throw new DacBlockingErrorException(errorDto.Message);
                    }
                }
            }

            Logger.Error("EnrichedActualizationService->SaveMaintainRegistration : Error - StatusCode = {0}", statusCode);
            throw new WebServiceException();
        }

        /// <summary>
        /// Reads the current declaration; the error callback is passed on, and no 403 body is
        /// parsed, so every failure here becomes WebServiceException.
        /// </summary>
        public async Task<IEnrichedActualizationDeclaration> GetDeclaration()
        {
            HttpStatusCode statusCode;
            try
            {
                var response = await _httpService.Get<EnrichedActualizationDeclarationDto>(
                        _platformConfigurationService.EnrichedActualizationGetDeclarationUrl,
                        headers: _platformConfigurationService.MakePamHeaders(true, "application/json"),
                        onHttpError: _onHttpError);
                if (response.IsSuccess)
                {
                    return _enrichedActualizationDeclarationAssembler.FromDto(response.Data);
                }

                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("EnrichedActualizationService->GetDeclaration : ERROR code={0}", statusCode);
            // Here the status code is passed into the exception as an int, e.g. a 404 response
            // gives WebServiceException(404).
            throw new WebServiceException((int)statusCode);
        }

        /// <summary>
        /// For users eligible to the light flow no request is made: an empty
        /// DacMyJobSearchReferential is returned immediately, so callers must handle a referential
        /// with no server data.
        /// </summary>
        public async Task<IDacMyJobSearchReferential> GetMyJobSearchReferential(bool isUserEligibleToDacLight)
        {
            if (isUserEligibleToDacLight)
            {
                return new DacMyJobSearchReferential();
            }

            HttpStatusCode statusCode;

            try
            {
                var response = await _httpService.Get<MyJobSearchReferentialDto>(
                       _platformConfigurationService.DacGetMyJobSearchReferentialUrl,
                       headers: _platformConfigurationService.MakePamHeaders(true, "application/json"),
                       onHttpError: _onHttpError);

                if (response.IsSuccess)
                {
                    // Mapped by the referential assembler, not the declaration assembler, since
                    // the reply is a MyJobSearchReferentialDto.
                    return _jobSearchReferentialAssembler.To(response.Data);
                }
                
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("EnrichedActualizationService->GetJobSearchReferential : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        /// <summary>
        /// Returns null instead of throwing when the body is not valid JSON (JsonException) or is
        /// an invalid argument such as null (ArgumentNullException derives from ArgumentException);
        /// any other exception still propagates out of the catch block of the calling save method.
        /// </summary>
        private static BlockingErrorDto ParseBlockingError(string httpData)
        {
            try
            {
                return JsonConvert.DeserializeObject<BlockingErrorDto>(httpData);
            }
            catch (Exception exception) when (exception is JsonException || exception is ArgumentException)
            {
                return null;
            }
        }
    }
}
