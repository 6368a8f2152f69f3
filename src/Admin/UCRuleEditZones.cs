/*
 * Edits a zone condition in the list layout. The chosen zone names are joined with commas, a
 * ZoneSelectorForm given the condition does the picking, and saving stores the condition in the
 * rule editor's zone field.
 */
using System.Linq;
using System.Windows.Forms;
using SelviRio.Common;
using SelviRio.Plugins.Properties;

namespace SelviRio.Plugins.Admin
{
    public class UCRuleEditZones : UCRuleEditCondition<EventMappingZoneCondition>
    {
        public UCRuleEditZones(EventMappingZoneCondition condition, SelviRioServerUserControl mainUC, UCRuleEdit parentUC)
            : base(condition, mainUC, parentUC, LangUCGlobal.UCZone_lblSubtitle, true)
        {
        }

        protected override string SelectedNames => string.Join(", ", condition.Zones.Select(zone => zone.Name));

        protected override Form CreateSelector() => new ZoneSelectorForm(MainUC, condition, this);

        protected override void HandBack() => ParentUC.zoneCondition = condition;
    }
}
