namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
  using System;
  using System.Collections.Generic;

  public  static class TopicExt
    {
        /// <summary>
        /// Add topic.
        /// </summary>
        /// <param name="a">Current set.</param>
        /// <param name="b">Topic to <paramref name="a"/> set.</param>
        /// <returns>New set of topics.</returns>
        public static TopicType Plus(this TopicType a, TopicType b) => a | b;
        
        /// <summary>
        /// Remove topic.
        /// </summary>
        /// <param name="a">Current set.</param>
        /// <param name="b">Topic to remove.</param>
        /// <returns>New set of topics.</returns>
        public static TopicType Minus(this TopicType a, TopicType b) => a & ~b;

        /// <summary>
        /// Enum flags.
        /// https://github.com/MicrosoftLearning/20483-Programming-in-C-/blob/master/Instructor%20Notes/Lesson%2008%20-%20Programming%20with%20Advanced%20Type%20Features%20and%20Syntax/Presentations/08_Advanced_Programming_Syntax.pptx?raw=true
        /// </summary>
        public static IEnumerable<TopicType> Enum(this TopicType topics)
        {
            foreach (string topicName in System.Enum.GetNames(typeof(TopicType)))
            {
                if (!topicName.Contains("Topic"))
                    continue;
                TopicType topic = (TopicType)System.Enum.Parse(typeof(TopicType), topicName);
                // HasFlag is true for a zero-valued member, so a "Topic" name mapped to zero would
                // always be yielded.
                if(topics.HasFlag(topic))
                    yield return topic;
            }
        }

        /// <summary>
        /// Enum all supported topics
        /// </summary>
        public static IEnumerable<TopicType> EnumAllTopics()
        {
            foreach (string topicName in System.Enum.GetNames(typeof(TopicType)))
            {
                if (!topicName.Contains("Topic"))
                    continue;
                yield return (TopicType)System.Enum.Parse(typeof(TopicType), topicName);
            }
        }

        // Extension Method
        public static IEnumerable<TopicType> GetFlags(this TopicType input)
        {
            foreach (TopicType value in System.Enum.GetValues(input.GetType()))
            {
                if (input.HasFlag(value))
                    yield return value;
            }
        }
    }
}
