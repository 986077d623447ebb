/*
 * Handler signature for events that carry a NewMmfDataEventArgs message.
 */
namespace GALVETIX.Watch.Materials.Infrastructure.Mmf
{
    public delegate void NewMmfDataDelegateEventHandler(object sender, NewMmfDataEventArgs e);
}
