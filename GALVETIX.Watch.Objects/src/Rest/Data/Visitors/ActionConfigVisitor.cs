using System;

using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    /// <summary>
    /// Visitor where can only the single method for visit
    /// </summary>
    public class ActionConfigVisitor<T> : ConfigVisitor where T : ConfigBase
    {
        private readonly Action<T> m_action;
        private readonly Action<T> m_saveConfigChangesToDb;
        private readonly Action m_saveConfigServerChangedToDb;

        /// <summary>
        /// Derived visitors may return false to apply the action without any database save.
        /// </summary>
        protected virtual bool SaveChangesToDb => true;

        public ActionConfigVisitor(Action<T> action, Action<T> saveConfigChangesToDb, Action saveConfigServerChangedToDb)
        {
            m_action = action;
            m_saveConfigChangesToDb = saveConfigChangesToDb;
            m_saveConfigServerChangedToDb = saveConfigServerChangedToDb;
        }

        public override void VisitConfig(ConfigBase obj)
        {
            base.VisitConfig(obj);

            // Save Slot-config and DMDA-config to db
            if (obj is T t)
            {
                // The action runs before saving, so the save always writes the modified config.
                m_action(t);

                if (SaveChangesToDb)
                {
                    // Поскольку обновление только конфига покрывает вариант обновления Mirrored object, можно не обрабатывать его отдельно
                    if (obj is GALVETIX.Watch.Objects.Config.ConfigServerGhost or GALVETIX.Watch.Objects.Config.ConfigServer)
                        m_saveConfigServerChangedToDb?.Invoke();
                    else
                        m_saveConfigChangesToDb(t);
                }
            }
        }
    }
}
