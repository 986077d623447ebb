/*
 * Puts one monitored object into maintenance mode for a chosen relative time span, or takes it out
 * again. The constructor fills TimeFrames with seven presets, preselects the one-hour entry, and
 * creates the Set and Stop commands. Each command builds a MaintenanceModeChangedRequest from
 * MonitoringObject, Note and IncludeChildren, and sends it through the client of the
 * DeviceServerWatch held in DataContext. It then closes the hosting window without waiting for the
 * reply. The reply callback shows a notification against the main window and clears Note.
 * MonitoringObject and a DeviceServerWatch DataContext must both be set before either command
 * runs, because both commands dereference them.
 */
using DevExpress.Xpf.Editors;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Services.Notification;
using System;
using System.Collections.ObjectModel;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server
{
    public class MaintenanceModeControl : Control
    {
        /// <summary>
        /// Preset choices offered to the user. The constructor places this same collection instance
        /// into TimeFramesProperty, so XAML bound to TimeFrames sees these seven entries unless
        /// TimeFrames is replaced.
        /// </summary>
        private ObservableCollection<RelativeTimePreset> m_presets = new ObservableCollection<RelativeTimePreset>
        {
            RelativeTimePreset.CurrentTime,
            RelativeTimePreset.AfterCurrentTime05Minutes,
            RelativeTimePreset.AfterCurrentTime01Hour,
            RelativeTimePreset.AfterCurrentTime01Day,
            RelativeTimePreset.AfterCurrentTime01Week,
            RelativeTimePreset.AfterCurrentTime01Month,
            RelativeTimePreset.AfterCurrentTime01Year

        };
        /// <summary>
        /// Evaluates to null when DataContext is anything other than a DeviceServerWatch. Both
        /// command handlers call Server.Client without a check.
        /// </summary>
        public DeviceServerWatch Server => DataContext as DeviceServerWatch;

        #region Construction

        public MaintenanceModeControl()
        {
            // Items and commands are set in the constructor, so bindings in the template find them
            // on first use.
            SetValue(TimeFramesProperty, m_presets);
            // Searches the list with == for the one-hour preset, so the dialog opens with "one
            // hour after now" selected. If that entry is taken out of m_presets, FirstOrDefault
            // yields the default value instead.
            SetValue(SelectedTimeFrameProperty, m_presets.FirstOrDefault(el => el == RelativeTimePreset.AfterCurrentTime01Hour));

            // The commands are stored in dependency properties rather than plain fields, so XAML
            // can bind buttons to SetCmd and StopCmd.
            SetCmd = CommandHelper.Instance.NewCmd(SetCmdExec, CanSetCmd);
            StopCmd = CommandHelper.Instance.NewCmd(StopCmdExec, CanStopCmd);
        }

        /// <summary>
        /// Only the Set command reads this value and sends it as TimePreset. Stop leaves TimePreset
        /// unset.
        /// </summary>
        public static readonly DependencyProperty SelectedTimeFrameProperty = DependencyProperty.Register(nameof(SelectedTimeFrame),
            typeof(RelativeTimePreset),
            typeof(MaintenanceModeControl),
            new PropertyMetadata(null));

        public RelativeTimePreset SelectedTimeFrame
        {
            get
            {
                return (RelativeTimePreset)GetValue(SelectedTimeFrameProperty);
            }
            set
            {
                SetValue(SelectedTimeFrameProperty, value);
            }
        }

        public static readonly DependencyProperty TimeFramesProperty = DependencyProperty.Register(nameof(TimeFrames),
            typeof(ObservableCollection<RelativeTimePreset>),
            typeof(MaintenanceModeControl),
            new PropertyMetadata(null));

        public ObservableCollection<RelativeTimePreset> TimeFrames
        {
            get
            {
                return (ObservableCollection<RelativeTimePreset>)GetValue(TimeFramesProperty);
            }
            set
            {
                SetValue(TimeFramesProperty, value);
            }
        }

        public static readonly DependencyProperty MonitoringObjectProperty = DependencyProperty.Register(nameof(MonitoringObject),
            typeof(IMonitoringObject),
            typeof(MaintenanceModeControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Edited object
        /// </summary>
        public IMonitoringObject MonitoringObject
        {
            get
            {
                return (IMonitoringObject)GetValue(MonitoringObjectProperty);
            }
            set
            {
                SetValue(MonitoringObjectProperty, value);
            }
        }


        public static readonly DependencyProperty MonitoringObjectNameProperty = DependencyProperty.Register(nameof(MonitoringObjectName),
            typeof(string),
            typeof(MaintenanceModeControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Edited device name
        /// </summary>
        public string MonitoringObjectName
        {
            get
            {
                return (string)GetValue(MonitoringObjectNameProperty);
            }
            set
            {
                SetValue(MonitoringObjectNameProperty, value);
            }
        }


        public static readonly DependencyProperty NoteProperty = DependencyProperty.Register(nameof(Note),
            typeof(string),
            typeof(MaintenanceModeControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Maintenance mode note
        /// </summary>
        public string Note
        {
            get
            {
                return (string)GetValue(NoteProperty);
            }
            set
            {
                SetValue(NoteProperty, value);
            }
        }

        /// <summary>
        /// Defaults to true, so unless the user clears it, both Set and Stop requests ask for the
        /// change to apply to child objects too.
        /// </summary>
        public static readonly DependencyProperty IncludeChildrenProperty = DependencyProperty.Register(nameof(IncludeChildren),
            typeof(bool),
            typeof(MaintenanceModeControl),
            new PropertyMetadata(true));

        /// <summary>
        /// Apply maintenance mode to child objects as well
        /// </summary>
        public bool IncludeChildren
        {
            get
            {
                return (bool)GetValue(IncludeChildrenProperty);
            }
            set
            {
                SetValue(IncludeChildrenProperty, value);
            }
        }


        public static readonly DependencyProperty SetCmdProperty = DependencyProperty.Register(nameof(SetCmd),
            typeof(System.Windows.Input.ICommand),
            typeof(MaintenanceModeControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Set command
        /// </summary>
        public System.Windows.Input.ICommand SetCmd
        {
            get
            {
                return (System.Windows.Input.ICommand)GetValue(SetCmdProperty);
            }
            set
            {
                SetValue(SetCmdProperty, value);
            }
        }

        /// <summary>
        /// Sends Value = true with the selected preset. The key is the object's Data.Wid, and the
        /// alias is its State.Name, which is also used as the notification title.
        /// </summary>
        private void SetCmdExec(object obj)
        {
            var request = new MaintenanceModeChangedRequest()
            {
                Key = MonitoringObject.Data.Wid,
                Note = Note,
                TimePreset = SelectedTimeFrame,
                Value = true,
                DeviceAlias = MonitoringObject.State.Name,
                IncludeChildren = IncludeChildren
            };

            // The lambda receives the original request and the server response. All handling is
            // deferred into the delegate posted below.
            Server.Client.ExecuteAsyncCommand<MaintenanceModeChangedRequest, MaintenanceModeChangedResponse>(request, (editRequest, response) =>
            {
                // The notification and the SetValue call run inside the delegate handed to
                // Framework.UI.PostNormal, not directly in the network callback.
                Framework.UI.PostNormal(() =>
                {
                    if (response.Success)
                    {
                        var converter = new LanguageResourceConverter();
                        // Turns the preset into display text, with "Enum" as the converter
                        // parameter. For the default one-hour preset, the message reads "Has been
                        // placed into Maintenance mode for " followed by that converted text.
                        object timeSpan = converter.Convert(SelectedTimeFrame, typeof(string),
                            "Enum", CultureInfo.CurrentCulture);
                        Notifications.Show(() => Application.Current.MainWindow,
                            MonitoringObject.State.Name,
                            string.Format("Has been placed into Maintenance mode for {0}", timeSpan));
                    }
                    else
                    {
                        // On failure, the server's ErrorText is shown under the object's name
                        // instead of a success message.
                        Notifications.Show(() => Application.Current.MainWindow,
                            MonitoringObject.State.Name,
                            response.ErrorText);
                    }

                    // Note is cleared after either outcome. A later request from the same control
                    // therefore starts with an empty note.
                    SetValue(NoteProperty, string.Empty);
                });
            });

            // The window closes right after the request is sent. The result only reaches the user
            // through the notification, which is owned by Application.Current.MainWindow rather
            // than this window.
            Window.GetWindow(this)?.Close();
        }

        /// <summary>
        /// Set is always enabled, regardless of whether the object is already in maintenance.
        /// </summary>
        private bool CanSetCmd(object obj)
        {
            return true;
        }

        #endregion

        public static readonly DependencyProperty StopCmdProperty = DependencyProperty.Register(nameof(StopCmd),
            typeof(System.Windows.Input.ICommand),
            typeof(MaintenanceModeControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Stop command
        /// </summary>
        public System.Windows.Input.ICommand StopCmd
        {
            get
            {
                return (System.Windows.Input.ICommand)GetValue(StopCmdProperty);
            }
            set
            {
                SetValue(StopCmdProperty, value);
            }
        }

        /// <summary>
        /// Sends Value = false with the same key, alias, note and IncludeChildren as Set, but
        /// without a TimePreset.
        /// </summary>
        private void StopCmdExec(object obj)
        {
            var request = new MaintenanceModeChangedRequest
            {
                Key = MonitoringObject.Data.Wid,
                Note = Note,
                Value = false,
                DeviceAlias = MonitoringObject.State.Name,
                IncludeChildren = IncludeChildren
            };

            Server.Client.ExecuteAsyncCommand<MaintenanceModeChangedRequest, MaintenanceModeChangedResponse>(request, (editRequest, response) =>
            {
                Framework.UI.PostNormal(() =>
                {
                    if (response.Success)
                    {
                        Notifications.Show(() => Application.Current.MainWindow,
                            MonitoringObject.State.Name,
                            "Maintenance mode has been stopped");
                    }
                    else
                    {
                        Notifications.Show(() => Application.Current.MainWindow,
                            MonitoringObject.State.Name,
                            response.ErrorText);
                    }

                    SetValue(NoteProperty, string.Empty);
                });
            });

            Window.GetWindow(this)?.Close();
        }

        private bool CanStopCmd(object obj)
        {
            // Stop is enabled only while the object's ViewStates contain Maintenance. This reads
            // MonitoringObject directly, so it needs that property set before the command is
            // queried.
            return MonitoringObject.ViewStates.Contains(GALVETIX.Watch.Objects.Rest.Data.Parts.ViewState.Maintenance);
        }

        /// <summary>
        /// Returns the text of the first DescriptionAttribute on the enum-style field whose name
        /// matches pInfo.ToString(). When the field carries no such attribute, it falls back to the
        /// ToString() text itself.
        /// </summary>
        private static string GetDescription(RelativeTimePreset pInfo)
        {
            var attributes = (System.ComponentModel.DescriptionAttribute[])
                pInfo.GetType().GetField(pInfo.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return pInfo.ToString();
        }
    }
}
