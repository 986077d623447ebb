/*
 * Supplies the health-data subscription command code and passes either raw message bytes, or a
 * period with a false flag, to the periodic subscription base class.
 */
using System;

namespace  GALVETIX.Health.Transport.Network.Messages.Subscriptions.HealthData
{
    public class SubscribeHealthDataRequest : BasePeriodicSubscribeRequest
    {
        public override CommandEnum Command => CommandEnum.SubscribeHealthDataRequest;
        
        
        
        protected internal SubscribeHealthDataRequest(byte[] data): base(data)
        {
        }


        internal SubscribeHealthDataRequest(TimeSpan period): base(period, false)
        {
        }
        public SubscribeHealthDataRequest()
        {
        }
    }
}
