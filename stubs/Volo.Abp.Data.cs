// Stand-in for Volo.Abp.Data (not served here).
using System.Collections.Generic;

namespace Volo.Abp.Data;

public interface IHasExtraProperties
{
    ExtraPropertyDictionary ExtraProperties { get; }
}

public class ExtraPropertyDictionary : Dictionary<string, object> { }
