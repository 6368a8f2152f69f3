/*
 * Edits an event names condition in the list layout. The chosen event names are joined with
 * commas, an EventSelectorForm opened with both flags false does the picking, and saving gives the
 * condition to the rule editor's event names field.
 */
using System.Linq;
using System.Windows.Forms;
using SelviRio.Common;
using SelviRio.Plugins.Properties;

namespace SelviRio.Plugins.Admin
{
    public class UCRuleEditEvents : UCRuleEditCondition<EventMappingEventNamesCondition>
    {
        public UCRuleEditEvents(EventMappingEventNamesCondition condition, SelviRioServerUserControl mainUC, UCRuleEdit parentUC)
            : base(condition, mainUC, parentUC, LangUCGlobal.UCEventNames_lblSubtitle, true)
        {
        }

        protected override string SelectedNames => string.Join(", ", condition.SelvirioEventNames.Select(eventName => eventName.Name));

        protected override Form CreateSelector() => new EventSelectorForm(this, MainUC, false, false);

        protected override void HandBack() => ParentUC.eventNamesCondition = condition;
    }
}
