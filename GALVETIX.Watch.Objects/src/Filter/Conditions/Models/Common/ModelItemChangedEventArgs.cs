/*
 * Change-event arguments that hold no data of their own.
 */
namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Common
{
    public class ModelItemChangedEventArgs : System.EventArgs
    {
        public ModelItemChangedEventArgs()
        {       
        }
        /// <summary>
        /// Hides EventArgs.Empty and builds a new instance on every read.
        /// </summary>
        public static new ModelItemChangedEventArgs Empty
        {
            get { return new ModelItemChangedEventArgs();}
        }
    }

}
