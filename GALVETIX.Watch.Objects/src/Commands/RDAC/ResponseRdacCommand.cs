/*
 * Answers an RDAC command with only the base result code and error text; its own body is empty.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.RDAC
{
    /// <summary>
    /// RDAC command response
    /// </summary>
    public class ResponseRdacCommand : ResponseBase
    {
        protected override void OnSerialize(BinaryWriter writer)
        {
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
        }
    }
}
