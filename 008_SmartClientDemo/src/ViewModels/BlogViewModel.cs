using System;

namespace SmartClientDemo.ViewModels
{
    /// <summary>
    /// One post of the blog feed.
    /// </summary>
    public class BlogViewModel
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public DateTime PublishDate { get; set; }
    }
}
