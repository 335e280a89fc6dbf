/*
 * Supplies the fixed list of mission store identifiers.
 */
namespace Objective
{
    public class SKUStore
    {
        public static string[] GetSKUS()
        {
            // Builds a new array on every call, so a caller that changes it does not affect other
            // callers.
            return new string[]
            {
                "sku.freeflightmission",
                "sku.takeoffandlandmission",
                "sku.deliverypracticemission",
                "sku.targetpracticemission",
                "sku.defencepracticemission",
                "sku.deliverymission",
                "sku.killemallmission",
                "sku.escortmission",
                "sku.nightrefuelmission"
            };
        }
    }
}
