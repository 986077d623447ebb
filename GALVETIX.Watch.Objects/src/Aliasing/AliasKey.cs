/*
 * Immutable key that pairs an owner Guid with a numeric id; SystemWide fills the owner with
 * Guid.Empty and converts the int id to uint.
 */
using System;

namespace GALVETIX.Watch.Objects.Aliasing
{
      public struct AliasKey
      {
          public readonly Guid OwnerId;
          public readonly uint  Id;
          
          public AliasKey(Guid ownerId, uint id)
          {
              this.OwnerId = ownerId;
              this.Id = id;
          }

          public static AliasKey SystemWide(int id)
          {
              return new AliasKey(Guid.Empty, (uint) id);
          }
      }
}
