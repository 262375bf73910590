/*
 * Wraps the appointment-making web endpoints: each method reads a URL from the platform
 * configuration, sends a request through the HTTP service with headers from MakeHeaders, and turns
 * the returned DTO into a model object with one of the injected assemblers. The read methods share
 * one pattern: a success response goes to an assembler, while a failed response or an
 * HttpFailureException yields a status code that is logged and rethrown as a WebServiceException
 * carrying that code. Calls that take arguments build a dictionary of query keys and attach it to
 * the configured URL before sending. Every field is readonly and set once in the constructor, so
 * calls may come in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;
using NormeZo.Net;
using NormeZo.Net.Contents;
using NormeZo.Net.Extensions;
using NormeZo.Net.Exceptions;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Services.AppointmentMaking.Assemblers;
using prinevio.Sources.Services.AppointmentMaking.Assemblers.Enums;
using prinevio.Sources.Services.AppointmentMaking.Dto;
using prinevio.Sources.Services.Platform;

namespace prinevio.Sources.Services.AppointmentMaking
{
    public class AppointmentMakingService : IAppointmentMakingService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance; each error line names the method it
        /// came from.
        /// </summary>
        private static readonly ILogger Logger = Log.ForContext<AppointmentMakingService>();

        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;
        private readonly IAlreadyPlannedAppointmentAssembler _alreadyPlannedAppointmentAssembler;
        private readonly IAppointmentAssembler _appointmentAssembler;
        private readonly IAppointmentRequestAssembler _appointmentRequestAssembler;
        private readonly IConfigPrdvlAssembler _configPrdvlAssembler;
        private readonly IHasAccessAssembler _hasAccessAssembler;
        private readonly INextAppointmentsAssembler _nextAppointmentsAssembler;
        private readonly IPlanningAssembler _planningAssembler;
        private readonly ISubjectAssembler _subjectAssembler;
        private readonly IUserContactInfoAssembler _userContactInfoAssembler;
        private readonly IAppointmentCancelReasonAssembler _cancelReasonAssembler;

        /// <summary>
        /// Query string keys sent to the endpoints; changing one changes the parameter name the
        /// server receives, so each must stay in step with the endpoint it is used for.
        /// </summary>
        private const string CONTACT_METHOD_KEY = "methodeContact";
        private const string IS_MULTISITE_KEY = "isMultiSite";
        private const string SUBJECT_ID_KEY = "sujetId";
        private const string SUB_SUBJECT_ID_KEY = "motifId";
        private const string SUBJECT_CODE_KEY = "typeMotif";
        private const string APPOINTMENT_ID_QUERY_PARAM = "idRdv";
        private const string CANCEL_REASON_QUERY_PARAM = "idMotif";

        public AppointmentMakingService(
            IHttpService httpService,
            IIxsaVexPlatformConfiguration platformConfigurationService,
            IAlreadyPlannedAppointmentAssembler alreadyPlannedAppointmentAssembler,
            IAppointmentAssembler appointmentAssembler,
            IAppointmentRequestAssembler appointmentRequestAssembler,
            IConfigPrdvlAssembler configPrdvlAssembler,
            IHasAccessAssembler hasAccessAssembler,
            INextAppointmentsAssembler nextAppointmentsAssembler,
            IPlanningAssembler planningAssembler,
            ISubjectAssembler subjectAssembler,
            IUserContactInfoAssembler userContactInfoAssembler,
            IAppointmentCancelReasonAssembler cancelReasonAssembler
        )
        {
            // The constructor only stores its dependencies and makes no calls, so building the
            // service does no network work.
            this._httpService = httpService;
            this._platformConfigurationService = platformConfigurationService;
            _alreadyPlannedAppointmentAssembler = alreadyPlannedAppointmentAssembler;
            _appointmentRequestAssembler = appointmentRequestAssembler;
            _appointmentAssembler = appointmentAssembler;
            _configPrdvlAssembler = configPrdvlAssembler;
            _hasAccessAssembler = hasAccessAssembler;
            _nextAppointmentsAssembler = nextAppointmentsAssembler;
            _planningAssembler = planningAssembler;
            _subjectAssembler = subjectAssembler;
            _userContactInfoAssembler = userContactInfoAssembler;
            _cancelReasonAssembler = cancelReasonAssembler;
        }

        public async Task<ConfigPrdvl> GetConfigPrdvl()
        {
            // Assigned on both failure paths (a non-success response and an HttpFailureException),
            // so it always holds a value by the time control reaches the log after the try block;
            // success returns from inside the try.
            HttpStatusCode statusCode;
            try
            {
                var response = await _httpService.Get<ConfigPrdvlDto>(_platformConfigurationService.PrdvlConfigPrdvlUrl,
                                                                      _platformConfigurationService.MakeHeaders(true,"application/json"));
                if (response.IsSuccess)
                {
                    return _configPrdvlAssembler.To(response.Data);
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            // Reached only when no result was returned; callers get the numeric status in the
            // WebServiceException rather than a null configuration.
            Logger.Error("AppointmentMakingService -> GetConfigPrdvl : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        public async Task<NextAppointments> GetNextAppointments(long subSubjectId)
        {
            // For subSubjectId 42 this gives the pairs motifId = "42" and isMultiSite = "true",
            // which are attached to the next-appointments URL.
            var queryParameters = new Dictionary<string, string>
            {
                {SUB_SUBJECT_ID_KEY, subSubjectId.ToString()},
                {IS_MULTISITE_KEY, "true"}
            };

            HttpStatusCode statusCode;
            try
            {
                // new Uri throws UriFormatException if the configured string is not an absolute
                // URI, and that exception is outside the HttpFailureException handler, so it
                // reaches the caller unchanged.
                var response = await _httpService
                    .Get<NextAppointmentsDto>(new Uri(_platformConfigurationService.PrdvlNextAppointmentsUrl)
                                                  .AddQueryString(queryParameters)
                                                  .AbsoluteUri,
                                              _platformConfigurationService.MakeHeaders(true,"application/json"));
                if (response.IsSuccess)
                {
                    return _nextAppointmentsAssembler.FromDto(response.Data);
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("AppointmentMakingService -> GetNextAppointments : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        public async Task<bool> GetHasAccess(bool forceRefresh = false)
        {
            HttpStatusCode statusCode;
            try
            {
                var response = await _httpService.Get<HasAccessDto>(_platformConfigurationService.PrdvlHasAccessUrl,
                                                                    _platformConfigurationService.MakeHeaders(true,"application/json"));
                if (response.IsSuccess)
                {
                    return _hasAccessAssembler.To(response.Data);
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }
            
            Logger.Error("AppointmentMakingService -> GetHasAccess : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        public async Task<IEnumerable<Appointment>> GetIncomingAppointments(bool forceRefresh = false)
        {
            HttpStatusCode statusCode;
            try
            {
                // Passing the configured string through Uri and taking AbsoluteUri sends the
                // normalised absolute form of the URL, not the raw configuration text.
                var url = new Uri(_platformConfigurationService.PrdvlIncomingAppointmentsUrl).AbsoluteUri;
                var response = await _httpService.Get<IEnumerable<AppointmentDto>>(url,
                                                                                   _platformConfigurationService.MakeHeaders(true,"application/json"));
                if (response.IsSuccess)
                {
                    return _appointmentAssembler.To(response.Data);
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }
            
            Logger.Error("AppointmentMakingService -> GetIncomingAppointments : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        public async Task<List<Planning>> GetPlannings(AppointmentType appointmentType, string subjectCode, long subSubjectId)
        {
            // The appointment type is turned into its wire value by
            // AppointmentTypeAssembler.ToDtoValue; subjectCode is sent under sujetId here, while
            // GetAlreadyPlannedAppointment sends a subject code under typeMotif.
            var queryParameters = new Dictionary<string, string>()
            {
                {CONTACT_METHOD_KEY, AppointmentTypeAssembler.ToDtoValue(appointmentType)},
                {IS_MULTISITE_KEY, "true"},
                {SUBJECT_ID_KEY, subjectCode},
                {SUB_SUBJECT_ID_KEY, subSubjectId.ToString()}
            };

            HttpStatusCode statusCode;
            try
            {
                var response = await _httpService
                    .Get<PlanningDto>(new Uri(_platformConfigurationService.PrdvlPlanningUrl)
                                          .AddQueryString(queryParameters)
                                          .AbsoluteUri,
                                      _platformConfigurationService.MakeHeaders(true,"application/json"));
                if (response.IsSuccess)
                {
                    // The planning DTO is a single object, and the assembler expands it into the
                    // list of Planning the method returns.
                    return _planningAssembler.FromDto(response.Data);
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("AppointmentMakingService -> GetPlanning : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        public async Task<AlreadyPlannedAppointment> GetAlreadyPlannedAppointment(string subjectCode)
        {
            // Only the subject code is sent; no multisite flag is added for this endpoint.
            var queryParameters = new Dictionary<string, string>
            {
                {SUBJECT_CODE_KEY, subjectCode},
            };

            HttpStatusCode statusCode;
            try
            {
                var response = await _httpService
                    .Get<AlreadyPlannedAppointmentDto>(new Uri(_platformConfigurationService.PrdvlAlreadyPlannedAppointmentUrl)
                                                           .AddQueryString(queryParameters)
                                                           .AbsoluteUri,
                                                       _platformConfigurationService.MakeHeaders(true,"application/json"));
                if (response.IsSuccess)
                {
                    return _alreadyPlannedAppointmentAssembler.To(response.Data);
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("AppointmentMakingService -> GetAlreadyPlannedAppointment : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        public async Task<List<Subject>> GetSubjects()
        {
            HttpStatusCode statusCode;
            try
            {
                var response = await _httpService.Get<List<SubjectDto>>(_platformConfigurationService.PrdvlSubjectsUrl,
                                                                        _platformConfigurationService.MakeHeaders(true,"application/json"));
                if (response.IsSuccess)
                {
                    // A success response with no body returns null rather than an empty list;
                    // otherwise each SubjectDto is mapped by the subject assembler in the order
                    // received.
                    return response.Data?.Select(_subjectAssembler.To).ToList();
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("AppointmentMakingService -> GetSubjects : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        public async Task<UserContactInfo> GetUserContactInfo()
        {
            HttpStatusCode statusCode;
            try
            {
                var response = await _httpService.Get<UserContactInfoDto>(_platformConfigurationService.PrdvlUserContactInfoUrl,
                                                                          _platformConfigurationService.MakeHeaders(true,"application/json"));
                if (response.IsSuccess)
                {
                    return _userContactInfoAssembler.To(response.Data);
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("AppointmentMakingService -> GetUserContactInfo : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        /// <summary>
        /// Returns true once Post completes with a success status. The response body is not
        /// inspected, and a non-success answer is logged and rethrown as a WebServiceException.
        /// </summary>
        public async Task<bool> MakeAppointment(AppointmentRequest request)
        {
            try
            {
                // The assembler and JSON body are built inside the try, but only
                // HttpFailureException is caught, so any other exception from them passes to the
                // caller as is.
                var requestDto = _appointmentRequestAssembler.From(request);
                // The DTO is serialised as the JSON request body, with its charset stated as
                // UTF-8.
                var content = new JsonContent(requestDto).WithCharset("UTF-8");
                var response = await _httpService.Post<AppointmentRequestDto>(_platformConfigurationService.PrdvlSaveAppointmentUrl,
                                                               content,
                                                               _platformConfigurationService.MakeHeaders(true,"application/json"));
                if (!response.IsSuccess)
                {
                    Logger.Error("AppointmentMakingService -> PostSaveAppointment : Error code={0}", response.StatusCode);
                    throw new WebServiceException((int)response.StatusCode);
                }
                return true;
            }
            catch (HttpFailureException exception)
            {
                var statusCode = exception.StatusCode;

                Logger.Error("AppointmentMakingService -> PostSaveAppointment : Error code={0}", statusCode);
                throw new WebServiceException((int)statusCode);
            }
        }

		 public async Task<ICollection<AppointmentCancelReason>> GetCancellationReasons()
        {
            HttpStatusCode statusCode;
            try
            {
                var response = await _httpService.Get<IEnumerable<AppointmentCancelReasonDto>>(_platformConfigurationService.PrdvlGetCancelReasonsUrl,
                                                                                               _platformConfigurationService.MakeHeaders(true,"application/json"));
                // The status is recorded before the success check, unlike the other reads; on
                // success it is simply unused, and the failure outcome is the same.
                statusCode = response.StatusCode;
                if (response.IsSuccess)
                {
                    return _cancelReasonAssembler.To(response.Data);
                }
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("AppointmentMakingService -> GetCancellationReasons : Error code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }
        
        public async Task<bool> CancelIncomingAppointment(Appointment appointment, AppointmentCancelReason reason)
        {
            // Both ids go in the query string as idRdv and idMotif; a null appointment or reason
            // throws NullReferenceException here, before any request is sent.
            var queryParameters = new Dictionary<string, string>
            {
                {APPOINTMENT_ID_QUERY_PARAM, appointment.Id},
                {CANCEL_REASON_QUERY_PARAM, reason.Id.ToString()}
            };
            try
            {
                var parametrizedUri = new Uri(_platformConfigurationService.PrdvlCancelAppointmentUrl).AddQueryString(queryParameters);
                // The cancellation is sent as a GET whose body is read as a string and never
                // inspected.
                var response = await _httpService.Get<string>(parametrizedUri.AbsoluteUri,
                                                              _platformConfigurationService.MakeHeaders(true,"application/json"));
                // Unlike the reads, a non-success response is not thrown: it comes back as false,
                // and only an HttpFailureException is logged and converted.
                return response.IsSuccess;
            }
            catch (HttpFailureException exception)
            {
                // Converted to int once, and the same value is used for both the log line and the
                // exception.
                var statusCode = (int) exception.StatusCode;
                Logger.Error("AppointmentMakingService -> CancelIncomingAppointment : Error code={0}", statusCode);
                throw new WebServiceException(statusCode);
            }
        }
    }
}
