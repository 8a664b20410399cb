/*
 * Holds the element and attribute names that the XML reader and writer both use, so the two agree
 * on the file layout. Some names are shared: ComponentType and RoundType are both "type", and
 * TemplatesExecute matches ComponentExecute.
 */
namespace MinigameEngine.Core.Configuration
{
    public class MiniGameConfigurationConstrants
    {
        /// <summary>
        /// Element names are capitalized and attribute names are lowercase.
        /// </summary>
        public const string MiniGameNodeName = "MiniGame";
        public const string RoundsNodeName = "Rounds";
        public const string RoundNodeName = "Round";
        public const string CommonNameAttributeKey = "name";
        public const string ComponentType = "type";
        public const string RoundType = "type";
        public const string Jump = "jump";
        public const string RoundScene = "scene";
        public const string RoundSceneAlign = "sceneAlign";
        public const string RoundReturns = "return";

        public const string RoundComponents = "Components";
        public const string RoundComponent = "Component";
        public const string ComponentPlaceholder = "PlaceHolder";
        public const string ComponentTemplate = "Template";
        public const string ComponentCreate = "Creation";
        public const string ComponentTemplateValue = "value";
        public const string ComponentCreateTemplate = "template";
        public const string ComponentTemplateCount = "count";
        public const string ComponentTemplateSourceScene = "sourceScene";
        public const string ComoponentBehaviour = "behaviour";
        public const string ComponentInterval = "interval";


        public const string ComponentExecute = "Execute";

        public const string ComponentSourceId = "sourceId";
        public const string SendValue = "sendValue";

        public const string DimPercent = "dimPercent";

        public const string TemplatesNodeName = "Templates";
        public const string TemplatesExecute = "Execute";

        /// <summary>
        /// Parameters appears inside each Round and also inside Templates.
        /// </summary>
        public const string ParametersNodeName = "Parameters";
        public const string ParameterNodeName = "Parameter";
    }
}
