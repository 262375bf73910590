/*
 * Delegate that writes a status change declaration's values into a dictionary of string
 * parameters.
 */
using System.Collections.Generic;
using System.Net.Http;
using prinevio.Sources.Model.StatusChange.Declaration.Events;

namespace prinevio.Sources.Services.StatusChange.Impl
{
    internal delegate void Filler(IStatusChangeEvent declaration, IDictionary<string, string> parameters);
}
