/*
 * Keeps the state of one long server operation as two counters, each a maximum with a current
 * value: steps, and items within them. Two texts describe the current action and item. Percentages
 * are worked out on each read, not stored.
 */
using System;

namespace CYVETO.CYVETOFramework.ServerClasses
{
    /// <summary>
    /// Průběh dlouhé operace na serveru; klient si jeho stav čte přes ServerProgressSingl.
    /// </summary>
    [Serializable]
    public class ServerProgress : CYVETO.CYVETOFramework.Interfaces.IProgress
    {
        /// <summary>
        /// ServerProgressSingl.ZalozServerProgress(Guid) passes the transfer id it registers this
        /// object under.
        /// </summary>
        private Guid progress_id;
        private int maxCountSteps;
        private int currentStep;
        private int maxCountItems;
        private int currentPosition;
        private string currentActionText;
        private string currentProgressItemText;

        public ServerProgress(Guid progress_id)
        {
            this.progress_id = progress_id;
        }

        public Guid Progress_id
        {
            get { return progress_id; }
            set { progress_id = value; }
        }

        public int MaxCountSteps
        {
            get { return maxCountSteps; }
            set { maxCountSteps = value; }
        }

        public int CurrentStep
        {
            get { return currentStep; }
            set { currentStep = value; }
        }

        public int PercentDoneSteps
        {
            // Integer division truncates, and a maximum of zero or less gives 0; for example, step
            // 3 of 8 gives 300 / 8 = 37. Nothing caps the current step, so one past the maximum
            // gives more than 100.
            get { return maxCountSteps > 0 ? currentStep * 100 / maxCountSteps : 0; }
        }

        public int MaxCountItems
        {
            get { return maxCountItems; }
            set { maxCountItems = value; }
        }

        public int CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }

        public int PercentDoneItems
        {
            // Same rule for items: position 1 of 3 gives 100 / 3 = 33.
            get { return maxCountItems > 0 ? currentPosition * 100 / maxCountItems : 0; }
        }

        public string CurrentActionText
        {
            get { return currentActionText; }
            set { currentActionText = value; }
        }

        public string CurrentProgressItemText
        {
            get { return currentProgressItemText; }
            set { currentProgressItemText = value; }
        }
    }
}
