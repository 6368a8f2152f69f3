using SelviRio.Common;
using SelviRio.Plugins.Properties;

namespace SelviRio.Plugins.Admin
{
    /// <summary>
    /// Edits the asset location path condition by operator and value only.
    /// </summary>
    public class UCRuleEditPath : UCRuleEditCondition<EventMappingPathCondition>
    {
        public UCRuleEditPath(EventMappingPathCondition condition, SelviRioServerUserControl mainUC, UCRuleEdit parentUC)
            : base(condition, mainUC, parentUC, LangUCGlobal.UCPath_lblSubtitle, false)
        {
        }

        protected override void HandBack() => ParentUC.pathCondition = condition;
    }
}
