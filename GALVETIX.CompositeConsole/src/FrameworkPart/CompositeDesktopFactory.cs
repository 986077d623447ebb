/*
 * Makes composite desktops rebuild themselves from code when the stored version differs from their
 * current one: Initialize runs and false is returned. Every other case, including other desktop
 * types, returns true.
 */
using GALVETIX.AppFramework.UICore;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
   public class CompositeDesktopFactory : DesktopFactory
   {
      #region Overrides

      protected override bool CheckForDeserialization(Desktop desktop, int version)
      {
         var thisDesktop = desktop as CompositeDesktopBase;
         if (thisDesktop != null && desktop.CurrentVersion != version)
         {
            thisDesktop.Initialize();
            return false;
         }

         return true;
      }

      #endregion
   }
}
