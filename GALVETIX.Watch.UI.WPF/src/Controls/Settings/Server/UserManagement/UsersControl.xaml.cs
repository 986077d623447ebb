/*
 * Lists the server's connected user sessions in a grid. The DataContextChanged, Loaded and
 * template handlers all try Subscribe. It proceeds only once the control is loaded, the grid part
 * exists and the DataContext is a DeviceServerWatch. It then attaches to the users service, starts
 * it and loads the list. Each change notification refetches the full list. A DataContext change or
 * unloading detaches from the old server and stops its service.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using GALVETIX.Grid.WPF;
using GALVETIX.Lock;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement
{
    /// <summary>
    /// Interaction logic for UsersControl.xaml
    /// </summary>
    public class UsersControl : Control
    {
        #region Data

        private XGridControl m_grid;

        #endregion

        #region Properties

        public DeviceServerWatch Server => DataContext as DeviceServerWatch;

        public ObservableCollection<UserDescriptor> Users { get; set; }
            = new ObservableCollection<UserDescriptor>();

        #endregion

        #region Construction
        
        public UsersControl()
        {
            this.DataContextChanged
                += (sender, args) =>
                {
                    UnSubscribe(args.OldValue as DeviceServerWatch);
                    Subscribe();
                };

            this.Loaded
                += (sender, args) => Subscribe();

            this.Unloaded
                += (sender, args) => UnSubscribe(Server);
        }

        #endregion

        #region Methods
        
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Subscribe is tried here as well, since the template may be applied after Loaded has
            // already run.
            m_grid = GetTemplateChild("PART_Grid") as XGridControl;
            Subscribe();
        }

        /// <summary>
        /// Fetches before taking the lock, so the collection is held only while it is cleared and
        /// refilled from the result. A failed fetch throws before the list is touched.
        /// </summary>
        public async Task LoadContent()
        {
            IEnumerable<UserDto> nusers = await Server.ServerApi.UsersService.GetUsers();
            
            using (LockManager.Lock(Users))
            {
                Users.Clear();
                foreach (var cuser in nusers)
                    Users.Add(new UserDescriptor(cuser));
            }
        }

        /// <summary>
        /// Runs only while loaded; the Loaded event subscribes once the template is in place.
        /// </summary>
        private async void Subscribe()
        {
            if (!IsLoaded || m_grid == null || Server == null)
                return;

            // Subscribing is not guarded against duplicates, so handlers from an earlier
            // subscription are removed first.
            UnSubscribe(Server);

            Server.ServerApi.UsersService.UsersChanged += usersService_UserSessionsChanged;
            Server.ServerApi.UsersService.UserChanged += usersService_UserSessionChanged;
            // Started only after both handlers are attached.
            Server.ServerApi.UsersService.Start();

            try
            {
                await LoadContent();
            }
            catch (System.Exception e)
            {
                // A failed load shows the resource message and the error text as the grid view's
                // runtime string for the Exception id.
                if (m_grid.View.RuntimeLocalizationStrings == null)
                    m_grid.View.RuntimeLocalizationStrings = new GridRuntimeStringCollection();
                m_grid.View.RuntimeLocalizationStrings.Add(
                    new RuntimeStringIdInfo(GridControlRuntimeStringId.Exception,
                                            $"{Properties.Resources.UG_usersLoadError}{System.Environment.NewLine}" + e.Message)
                );
            }
        }

        /// <summary>
        /// Tolerates null, because it receives the old DataContext, which may not be a
        /// DeviceServerWatch.
        /// </summary>
        private void UnSubscribe(DeviceServerWatch server)
        {
            if (server != null)
            {
                server.ServerApi.UsersService.UsersChanged -= usersService_UserSessionsChanged;
                server.ServerApi.UsersService.UserChanged -= usersService_UserSessionChanged;
                server.ServerApi.UsersService.Stop();
            }
        }

        #region Event handlers

        /// <summary>
        /// Both handlers ignore their event data and reload the whole list.
        /// </summary>
        private async void usersService_UserSessionsChanged(object sender, UsersChangedEventArgs e)
        {
            try
            {
                await LoadContent();
            }
            catch (System.Exception)
            {
                // The list keeps its current content; the next notification reloads it.
            }
        }

        private async void usersService_UserSessionChanged(object sender, UserChangedEventArgs e)
        {
            try
            {
                await LoadContent();
            }
            catch (System.Exception)
            {
                // The list keeps its current content; the next notification reloads it.
            }
        }

        #endregion



        #endregion
    }
}
