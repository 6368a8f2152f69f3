using System.Linq;
using System.Text;

namespace SelviRio.Plugins.Admin
{
    /// <summary>
    /// Represents the result of updating object names during a synchronization.
    /// </summary>
    public class UpdateNamesResult
    {
        /// <summary>
        /// Gets a new instance of the UpdateNamesResult class initialized such that no name updates occurred.
        /// </summary>
        public static UpdateNamesResult NoUpdate => new UpdateNamesResult();

        /// <summary>
        /// Gets whether any name updates occurred.
        /// </summary>
        public bool Updated => sb.Length > 0;

        /// <summary>
        /// Gets the message of all the changes that occurred during the synchronization.
        /// </summary>
        public string Message => sb.ToString();

        /// <summary>
        /// Each call to NoUpdate builds a new instance, so messages added to one never leak into
        /// another; an instance with nothing appended reports Updated as false.
        /// </summary>
        private StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateNamesResult"/> required by the static <see cref="NoUpdate"/> property.
        /// </summary>
        private UpdateNamesResult()
        {
        }

        /// <summary>
        /// Adds a new update message to be displayed in an informational message box.
        /// </summary>
        /// <param name="objectType">Describes the synchronized object.</param>
        /// <param name="oldValue">The name of the object before it was updated.</param>
        /// <param name="newValue">The new name of the object after it was updated.</param>
        public void AddMessage(string objectType, string oldValue, string newValue)
        {
            // A null or empty new name is skipped, so Updated stays false unless at least one real
            // rename was recorded.
            if (string.IsNullOrEmpty(newValue)) return;

            // One line per rename, so Message lists every change in the order it was added.
            sb.AppendLine($"An {objectType}'s name was updated from \"{oldValue}\" to \"{newValue}\".");
        }
    }
}
