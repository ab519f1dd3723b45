// Stand-in for the suite's Dralaren.GarmeNex.MSQuantProcess library: the quant table and column
// names and the property ids that the sample data uses.
namespace Dralaren.GarmeNex.MSQuantProcess
{
    public static class QuantsIDs
    {
        public const string QuantVisibilityTable = "QuantVisibility";
        public const string Visibility = "Visibility";
        public const string PropertyID = "PropertyID";
    }

    public enum QuantPropertyID
    {
        PropertyValue,
        PropertyUnits,
        PropertyRMSError,
        PropertyP2PError,
        PropertyMDistance,
        PropertyResidualRatio,
        PropertyPredictionError,
        MethodRMSError,
        MethodP2PError,
        MethodTotalMDistance,
        MethodResidualRatio,
        MethodFValue,
        MethodPercentVariance,
        Pathlength,
        BiasCorrection
    }

    public enum QuantAlgorithmType { Beer, PLS, PCR, CLS }

    public static class PEQuantResult
    {
        /// <summary>A column name built from the property id and the property.</summary>
        public static string PropertyColumnName(QuantPropertyID id, string property)
        {
            return id + "_" + property;
        }
    }
}
