namespace AsDim.Helpers
{
    /// <summary>
    /// UserState of a progress report that names the bar of the WaitDialog it drives.
    /// </summary>
    public class ProgressReporter
    {
        public enum ProgressBarSelection
        {
            TopProgressBar,
            BottomProgressBar
        }

        public ProgressBarSelection SelectedProgressBar { get; set; }
        public string CurrentProgressText { get; set; }
        public int CurrentProgressPercentage { get; set; }
    }
}
