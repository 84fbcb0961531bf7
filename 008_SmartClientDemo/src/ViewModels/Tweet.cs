using System;

namespace SmartClientDemo.ViewModels
{
    /// <summary>
    /// One status of the tweet feed.
    /// </summary>
    public class Tweet
    {
        public string Text { get; set; }

        public DateTime CreatedAt { get; set; }
    }
}
