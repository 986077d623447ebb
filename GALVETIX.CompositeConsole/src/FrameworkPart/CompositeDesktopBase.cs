/*
 * Base for desktops whose content a subclass builds in code. Initialize runs its setup once: it
 * takes the header from the application's registered initialization info or falls back to the type
 * name, adds the container from ConfigureContent as a widget and locks that container's edit mode.
 * SaveLayout writes the serialized desktop to an XML file the user picks. LoadLayout reads such a
 * file back after a confirmation, checks that it has an ExportDesktop element, and passes that
 * element with this desktop to the factory's SurrogateDesktop.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using Microsoft.Win32;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;
using GALVETIX.Common.Helpers;
using GALVETIX.Controls;
using GALVETIX.CompositeConsole.Properties;
using GALVETIX.Controls.Bubbles;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
   public abstract class CompositeDesktopBase : Desktop, IConservableWidgetContainer
   {

      #region Abstract methods

      protected abstract WidgetContainer ConfigureContent();

      #endregion

      #region Auxilliary methods

      public bool IsDesktopInitialized { get; private set; }

      public void Initialize()
      {
         if (IsDesktopInitialized)
            return;

         var type = GetType();
         // The lookup compares the exact runtime type, so a subclass of a registered desktop type
         // finds no entry and gets its own type name as header. Application.Current must be a
         // CompositeConsoleApp or the cast throws.
         DesktopInitializationInfo desktopInitializationInfo = ((CompositeConsoleApp)Application.Current).DesktopInitializationInfo().FirstOrDefault(i => i.DesktopType == type);
         if (desktopInitializationInfo == null)
         {
            Header = type.Name;
         }
         else
         {
            BindingOperations.SetBinding(this, HeaderProperty, desktopInitializationInfo.HeaderBinding);
         }

         var container = ConfigureContent();
         AddWidget(container, true);
         container.TunnelEditModeState(ContainerEditMode);
         container.LockEditMode();
         // The flag is set only after every step has finished, so if ConfigureContent or AddWidget
         // throws, a later call runs the whole setup again.
         IsDesktopInitialized = true;
      }

       /// <summary>
       /// Defaults to false; subclasses override it to opt in.
       /// </summary>
       public virtual bool AllowToConserve => false;


        public void SaveLayout()
        {
            SaveFileDialog d = new SaveFileDialog();
            d.Filter = "XML  | *.xml";
            if (d.ShowDialog() == true)
            {
                // A cancelled dialog writes nothing; otherwise the serialized desktop goes to the
                // chosen path as is.
                XmlDocument doc = GetSerializedDesktop(true);
                doc.Save(d.FileName);
            }
        }

        public void LoadLayout()
        {
            OpenFileDialog d = new OpenFileDialog();
            d.Filter = "XML (*.xml)|*.xml";
            d.FilterIndex = 0;
            d.DefaultExt = "xml";
            if (d.ShowDialog() != true)
                return;

            // The confirmation comes after the file is chosen, so declining leaves the desktop
            // untouched.
            var res = MessageBoxWin.ShowDialog(Window.GetWindow(this), "", Properties.Resources.txtTabs_ImportQuestion, NS_MessageBoxButtons.YesNo, NS_MessageBoxIcon.Question);
            if (res != NS_MessageBoxResult.Yes)
                return;

            // The extension check ignores case, so ".XML" passes, and it runs before the file is
            // opened.
            if (!String.Equals(Path.GetExtension(d.FileName), ".xml", StringComparison.OrdinalIgnoreCase))
            {
                MessageBoxWin.ShowDialog(Window.GetWindow(this), Properties.Resources.txtImportError, Properties.Resources.txtImportDesktopError_IvalidFormat,
                                              NS_MessageBoxButtons.OK, NS_MessageBoxIcon.Error);
                return;
            }
            // Any failure while loading, searching or applying the file shows the
            // incompatible-format message and is logged instead of reaching the caller.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(d.FileName);
                XmlElement testNode = Xml_Helper.FindElement(doc, "ExportDesktop");
                if (testNode == null)
                {
                    MessageBoxWin.ShowDialog(Window.GetWindow(this), Properties.Resources.txtImportError, Properties.Resources.txtImportDesktopError_Incompatible,
                      NS_MessageBoxButtons.OK, NS_MessageBoxIcon.Error);
                    return;
                }

                AppFramework.UICore.DesktopManager.Manager.DesktopFactory.SurrogateDesktop(this, testNode);
            }
            catch (Exception ex)
            {
                MessageBoxWin.ShowDialog(Window.GetWindow(this), Properties.Resources.txtImportError, Properties.Resources.txtImportDesktopError_Incompatible,
                     NS_MessageBoxButtons.OK, NS_MessageBoxIcon.Error);
                Logger.Settings.Logger.WriteLog(ex);
            }
        }

        #endregion

    }
}
