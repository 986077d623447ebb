/*
 * Immutable description of one composite desktop type: its header binding, icon geometry and
 * optional icon template name. Desktop initialization looks it up by exact type to set the header,
 * and menu items are built from it.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
   public sealed class DesktopInitializationInfo
   {
      public DesktopInitializationInfo(Binding headerBinding, Geometry icon, Type desktopType, string iconDataTemplateName = null)
      {
         HeaderBinding = headerBinding;
         Icon = icon;
         DesktopType = desktopType;
         IconDataTemplateName = iconDataTemplateName;
      }

      public Binding HeaderBinding { get; }

      public Geometry Icon { get; }

      public Type DesktopType { get; }

      public string IconDataTemplateName { get; }
   }
}
