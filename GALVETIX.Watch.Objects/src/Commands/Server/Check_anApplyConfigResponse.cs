using System.IO;
using System.Text;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    /// <summary>
    /// Класс команды ответа можно ли применить конфигурацию с успехом.
    /// </summary>
    public class CheckСanApplyConfigResponse : ResponseBase
    {
        #region Свойства класса

        /// <summary>
        /// Признак того, что запрошен отдельный запрос на потверждения от пользователя.
        /// </summary>
        public bool ConfirmationRequested { get; set; } = false;

        /// <summary>
        /// Признак того, что данные были изменены.
        /// </summary>
        public bool IsChanged { get; set; } = false;

        #endregion

        #region Методы
        /// <summary>
        /// Метод, реализующий алгоритм сериализации данных объекта. Виртуальный метод. Может перегружаться в дочерних классах.
        /// </summary>
        /// <param name="writer">Объект <see cref="BinaryWriter"/>, обеспечивающий бинарную сериализацию. </param>
        protected override void OnSerialize(BinaryWriter writer)
        {
            // Field order is the wire format: IsChanged first, then ConfirmationRequested, one
            // byte each. OnDeserialize must read them in this same order or the two flags swap.
            writer.Write(IsChanged);
            writer.Write(ConfirmationRequested);
        }

        /// <summary>
        /// Метод, реализующий алгоритм десериализации данных объекта. Виртуальный метод. Может перегружаться в дочерних классах.
        /// </summary>
        /// <param name="reader">Объект <see cref="BinaryReader"/>, обеспечивающий бинарную десериализацию. </param>
        protected override void OnDeserialize(BinaryReader reader)
        {
            // Reads exactly two bytes; a stream ending early makes ReadBoolean throw
            // EndOfStreamException, leaving the defaults false for any flag not yet read.
            IsChanged = reader.ReadBoolean();
            ConfirmationRequested = reader.ReadBoolean();
        }

        /// <summary>
        /// Возвращает строку с содержимым свойства и полей объекта для отладки / логирования.
        /// </summary>
        /// <returns>Строка с содержимым свойства и полей объекта. </returns>
        public override string Dump()
        {
            // The dump lists ConfirmationRequested before IsChanged, the reverse of the wire
            // order; it only affects log text, not serialization.
            StringBuilder _Sb = new StringBuilder();
            _Sb.AppendLine(nameof(ConfirmationRequested) + $": {ConfirmationRequested}");
            _Sb.AppendLine(nameof(IsChanged) + $": {IsChanged}");
            return _Sb.ToString();
        }
        #endregion

    } // public class CheckСanApplyConfigResponse : ResponseBase
} // namespace GALVETIX.Watch.Objects.Commands.Server
