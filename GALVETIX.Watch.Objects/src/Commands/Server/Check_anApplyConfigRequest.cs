using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Server
{

    /// <summary>
    /// Класс команды запроса можно ли применить конфигурацию с успехом.
    /// </summary>
    public class CheckСanApplyConfigRequest : RequestBase
    {

        /// <summary>
        /// Уникальный идентификатор команды.
        /// </summary>
        public override CommandEnum Command
        {
            // The command code combines the server-group flag with the request's own value, so a
            // receiver routing by either part finds this request; the paired response is read by
            // the same code path.
            get
            {
                // Serialize and Deserialize below write and read nothing, so the request carries
                // no payload beyond what the base class handles.
                return CommandEnum.DevelopedServer|CommandEnum.CheckСanApplyConfigRequest; // 0x02002115	33562901
            }
        }


        /// <summary>
        /// Метод виртуальный, реализует операцию сериализации. 
        /// </summary>
        /// <param name="writer">Объект <see cref="BinaryWriter"/>, обеспечивающий бинарную сериализацию. </param>
        public override void Serialize(BinaryWriter writer) { }

        /// <summary>
        /// Метод виртуальный, реализует операцию десериализации. 
        /// </summary>
        /// <param name="reader">Объект <see cref="BinaryReader"/>, обеспечивающий бинарную десериализацию. </param>
        public override void Deserialize(BinaryReader reader) { }

    } // public class CheckСanApplyConfigRequest : RequestBase
} // namespace GALVETIX.Watch.Objects.Commands.Server
