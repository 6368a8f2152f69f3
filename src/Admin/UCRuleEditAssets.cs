/*
 * Edits an asset condition in the list layout. The picked asset names are joined with commas for
 * display, an AssetSelectorForm does the picking, and saving stores the condition in the rule
 * editor's asset condition.
 */
using System.Linq;
using System.Windows.Forms;
using SelviRio.Common;
using SelviRio.Plugins.Properties;

namespace SelviRio.Plugins.Admin
{
    public class UCRuleEditAssets : UCRuleEditCondition<EventMappingAssetCondition>
    {
        public UCRuleEditAssets(EventMappingAssetCondition condition, SelviRioServerUserControl mainUC, UCRuleEdit parentUC)
            : base(condition, mainUC, parentUC, LangUCGlobal.UCAssets_lblSubtitle, true)
        {
        }

        protected override string SelectedNames => string.Join(", ", condition.Assets.Select(asset => asset.Name));

        protected override Form CreateSelector() => new AssetSelectorForm(false, MainUC, this, null, condition, null);

        protected override void HandBack() => ParentUC.assetCondition = condition;
    }
}
