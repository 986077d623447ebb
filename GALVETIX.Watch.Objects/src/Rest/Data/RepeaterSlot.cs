/*
 * Holds one timeslot of a repeater, with its index, mode and control channel flag, as data with
 * its own state. Both constructors create the StateInfo and name it after the slot. Update refuses
 * a source with a different Id and copies only the slot fields and the MOTOTRBO part of the state.
 */
using System;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using JsonConstructor = Newtonsoft.Json.JsonConstructorAttribute;
using JsonProperty = Newtonsoft.Json.JsonPropertyAttribute;
using JsonIgnore = Newtonsoft.Json.JsonIgnoreAttribute;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;


namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class RepeaterSlot: DataWithState<RepeaterSlot>
    {
        private int m_id;

        /// <summary>
        /// slot mode
        /// </summary>
        private byte m_mode;

        /// <summary>
        /// indicator of whether channel is control or not
        /// </summary>
        private bool m_isControlChannel;

        public int Id
        {
            get { return m_id; }
            set { SetField(ref m_id, value); }
        }

        public byte Mode
        {
            get { return m_mode; }
            set { SetField(ref m_mode, value);}
        }

        [JsonProperty("IsCC")]
        public bool IsControlChannel
        {
            get { return m_isControlChannel; }
            set { SetField(ref m_isControlChannel, value);}
        }

        [JsonIgnore]
        public string Name
        {
            get
            {
                // The index is zero-based but the displayed number is one-based: Id 0 is formatted
                // into Resources.txtSlot as 1.
                return string.Format(Resources.txtSlot, Id+1); 
            }
        }

        [JsonConstructor]
        public RepeaterSlot()
        {
            // Id is still 0 when this runs, so the state is named after the first slot even if
            // deserialization later sets a different Id.
            State = new StateInfo(Name);
        }

        public RepeaterSlot(int id, byte mode)
        {
            Id = id;
            Mode = mode;
            State = new StateInfo(Name);
        }

        public override DataType Type => DataType.RepeaterSlot;

        public override IData GetKeyPart() => new KeySlot(Id);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        /// <summary>
        /// Update is only valid between two objects for the same slot; a different Id throws
        /// InvalidOperationException before anything is copied.
        /// </summary>
        public override void Update(RepeaterSlot source)
        {
            if (Id != source.Id)
            {
                throw new InvalidOperationException();
            }
            base.Update(source);
            Mode = source.Mode;
            IsControlChannel = source.IsControlChannel;
            // The state is merged through UpdateOnlyMototrbo after base.Update, and the State
            // reference itself is not replaced.
            State.UpdateOnlyMototrbo(source.State);
        }

        public override string Dump()
        {
            return Name + (IsControlChannel ? " ControlChannel" : "");
        }
    }
}
