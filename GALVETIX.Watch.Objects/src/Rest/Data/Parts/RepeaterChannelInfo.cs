/*
 * Pairs a channel number with a name and gives the pair value equality: two instances are equal
 * when both fields match. The hash mixes the number times 397 with the name's hash, and a null
 * name hashes as zero.
 */
namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    public class RepeaterChannelInfo
    {
        public int ChannelNo { get; set; }
        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            var v = obj as RepeaterChannelInfo;
            return v != null && Equals(v);
        }

        protected bool Equals(RepeaterChannelInfo other)
        {
            return ChannelNo == other.ChannelNo && Name == other.Name;
        }

        public override int GetHashCode()
        {
            return ChannelNo * 397 ^ (Name != null ? Name.GetHashCode() : 0);
        }
    }
}
