/*
 * Calls the platform's suggestion endpoints over HTTP. GenerateSuggestions posts the user's job
 * search answers to the generation URL, and CountSuggestions reads how many suggestions exist from
 * the count URL. URLs and headers come from the injected platform configuration, and the posted
 * body is built by the injected request assembler. Both methods catch any exception, log its
 * message and return a neutral result, so callers see false or 0 rather than an exception.
 */
using NormeZo.LoggerFacade;
using NormeZo.Net;
using NormeZo.Net.Contents;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Services.Suggestions.Assemblers.Request;
using prinevio.Sources.Services.Suggestions.Dto.CountSuggestions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Suggestions
{
    public class SuggestionsService : ISuggestionsService
    {
        private static readonly ILogger Logger = Log.ForContext<SuggestionsService>();

        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfiguration;
        private readonly IGenerateSuggestionsRequestAssembler _generateSuggestionsRequestAssembler;

        public SuggestionsService(IHttpService httpService, IIxsaVexPlatformConfiguration platformConfiguration, IGenerateSuggestionsRequestAssembler generateSuggestionsRequestAssembler)
        {
            _httpService = httpService;
            _platformConfiguration = platformConfiguration;
            _generateSuggestionsRequestAssembler = generateSuggestionsRequestAssembler;
        }

        public async Task<bool> GenerateSuggestions(IDictionary<string, IJobSearchAnswerDetail> jobSearchAnswerDetails)
        {
            try
            {
                // The whole answer dictionary goes to the assembler in one call. The response body
                // is requested as a string, but only the success flag of the response is used.
                var dto = _generateSuggestionsRequestAssembler.From(jobSearchAnswerDetails);
                var content = new JsonContent(dto).WithCharset("UTF-8");
                var result = await _httpService.Post<string>(_platformConfiguration.SuggestionsGenerationUrl, content, _platformConfiguration.MakeHeaders(true, "application/json"));
                return ((IHttpResponse)result).IsSuccess;
            }
            catch (Exception e)
            {
                Logger.Error("GenerateSuggestions ERROR = {0}", e.Message, e);
                return false;
            }
        }

        public async Task<int> CountSuggestions()
        {
            try
            {
                var request = await _httpService.Get<CountSuggestionsDto>(_platformConfiguration.SuggestionsCountUrl, _platformConfiguration.MakeHeaders(true, "application/json"));
                // Data may be null even on success. The null-conditional then makes the type
                // pattern fail, so a count is returned only when a body was parsed, and 0
                // otherwise.
                if (request.IsSuccess && request.Data?.NbSuggestionsTotal is int count)
                {
                    return count;
                }
            }
            catch (Exception e)
            {
                Logger.Error("CountSuggestions ERROR = {0}", e.Message, e);
            }

            return 0;
        }
    }
}
