using System.Collections.Generic;
using System.Net.Http;
using SeldeTo.Core.Net.Abstractions;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.Exceptions;

namespace prinevio.Sources.Services.StatusChange.Impl
{
    /// <summary>
    /// Writes the parameters for one declaration event into the request dictionary.
    /// </summary>
    internal delegate void Filler(IStatusChangeEvent declaration, IDictionary<string, string> parameters);
}
