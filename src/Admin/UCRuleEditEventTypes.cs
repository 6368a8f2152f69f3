/*
 * Edits an event type condition in the list layout. The chosen event types' names are joined with
 * commas, an EventSelectorForm opened with its first flag true does the picking, and saving gives
 * the condition to the rule editor's event type field.
 */
using System.Linq;
using System.Windows.Forms;
using SelviRio.Common;
using SelviRio.Plugins.Properties;

namespace SelviRio.Plugins.Admin
{
    public class UCRuleEditEventTypes : UCRuleEditCondition<EventMappingEventTypeCondition>
    {
        public UCRuleEditEventTypes(EventMappingEventTypeCondition condition, SelviRioServerUserControl mainUC, UCRuleEdit parentUC)
            : base(condition, mainUC, parentUC, LangUCGlobal.UCEventTypes_lblSubtitle, true)
        {
        }

        protected override string SelectedNames => string.Join(", ", condition.EventTypes.Select(eventType => eventType.Name));

        protected override Form CreateSelector() => new EventSelectorForm(this, MainUC, true, false);

        protected override void HandBack() => ParentUC.eventTypeCondition = condition;
    }
}
