namespace SmartClientDemo.ViewModels
{
    /// <summary>
    /// One entry of the video feed.
    /// </summary>
    public class VideoViewModel
    {
        public string Title { get; set; }

        public string Description { get; set; }
    }
}
