/*
 * Base type for stage parameters, with one shared, field-less Empty instance.
 */
namespace BrivaRix.Common.Stages
{
    public class StageParamsBase
    {
        public static readonly StageParamsBase Empty = new StageParamsBase();
    }
}
