namespace GALVETIX.Shared.Common
{
  /// <summary>
  /// Kind of an object drawn on the map.
  /// </summary>
  public enum ObjectType
  {
    SMapPoint,
    SMapAreaPoint,
    SMapCircle,
    Region,
    Obj_Reg,
    Obj_Way
  }
}
