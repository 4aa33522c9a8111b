using System.Collections.Generic;

/// <summary>
/// A list of questions as read from the "Quiz" and "Custom" data.
/// </summary>
public class ScenerySet
{
    public List<question> Questions_list = new List<question>();

    public class question
    {
        public string question_text;
        /// <summary>
        /// File names with a four-character extension; the scripts cut it off before loading.
        /// </summary>
        public string question_image;
        public string question_audio;
        public List<option> option_parts = new List<option>();
        /// <summary>
        /// 1-based option numbers.
        /// </summary>
        public List<int> correct_option = new List<int>();
    }

    public class option
    {
        public string text;
        public string image;
    }
}
