/*
 * Callback signature for alias updates, carrying an error text.
 */
namespace GALVETIX.Watch.Objects.Aliasing
{
    public delegate void AliasesUpdatedDelegate(string errorText);
}
