/*
 * Callback signature for alias refreshes, carrying an error text.
 */
namespace GALVETIX.Watch.Objects.Aliasing
{
    public delegate void AliasesRefreshedDelegate(string errorText);
}
