/*
 * Base for view models that validate themselves with DataAnnotations and report results through
 * INotifyDataErrorInfo. Each OnPropertyChanged call raises PropertyChanged and then revalidates
 * the whole object, on a thread-pool task by default or inline when AsyncValidation is false.
 * Validate rebuilds _errors, a map from property name to messages, and raises ErrorsChanged for
 * each affected property; GetErrors and HasErrors read that map. With async validation those
 * events may arrive on a thread-pool thread.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GALVETIX.Lock;
using GALVETIX.Shared;

namespace GALVETIX.Watch.UI.WPF.Framework.Validation
{
    public class ValidatableModel : INotifyDataErrorInfo, INotifyPropertyChanged
    {
        private readonly ConcurrentDictionary<string, List<string>> _errors = new ConcurrentDictionary<string, List<string>>();

        private bool m_asyncValidation = true;
        private bool m_showEntityLevelErrors = false;
        private readonly object _lock = new object();

        public bool AsyncValidation
        {
            get { return m_asyncValidation; }
            set { m_asyncValidation = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if(handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));

            if (AsyncValidation)
                ValidateAsync();
            else
                 Validate();
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public void OnErrorsChanged(string propertyName)
        {
            var handler = ErrorsChanged;
            if (handler != null)
                handler(this, new DataErrorsChangedEventArgs(propertyName));
        }

        public bool ShowEntityLevelErrors
        {
            get { return m_showEntityLevelErrors; }
            set { m_showEntityLevelErrors = value; }
        }

        //Interface methods INotifyDataErrorInfo
        public IEnumerable GetErrors(string propertyName)
        {
            // A null or empty name asks for entity-level errors. The whole dictionary is returned
            // only if ShowEntityLevelErrors is set, and it enumerates as key/value pairs rather
            // than message strings.
            if (String.IsNullOrEmpty(propertyName))
            {
                if (ShowEntityLevelErrors) return _errors;
                return null;
            }
            else
            {
                List<string> errors;
                // An unknown property yields null.
                _errors.TryGetValue(propertyName, out errors);
                return errors;
            }
        }

        public bool HasErrors
        {
            get
            {
                return _errors.Any(kv =>
                                    kv.Value != null
                                    && kv.Value.Count > 0);
            }
        }

        /// <summary>
        /// Runs Validate through Task.Run and returns that task. OnPropertyChanged does not await
        /// it.
        /// </summary>
        public Task ValidateAsync()
        {
            return Task.Run(() =>
            {
                Validate();
            });
        }
        public void Validate()
        {
            using (LockManager.Lock(_lock))
            {
                var validationContext = new ValidationContext(this, null, null);
                var validationResults = new List<ValidationResult>();
                // The final true makes every validation attribute run, not only Required.
                Validator.TryValidateObject(this, validationContext, validationResults, true);

                //clear previous errors from tested model
                foreach (var kv in _errors.ToList())
                {
                    // Entries whose property no longer appears in any result are dropped, each
                    // raising ErrorsChanged.
                    if (validationResults.All(r => r.MemberNames.All(m => m != kv.Key)))
                    {
                        List<string> outErrors;
                        _errors.TryRemove(kv.Key, out outErrors);
                        OnErrorsChanged(kv.Key);
                    }
                }

                //add new errors
                foreach (var err in validationResults.SelectMany(r => r.MemberNames, (r, m) => new { r, m }).GroupBy(a => a.m, a => a.r))
                {
                    // Results are grouped by member name, so two results naming "Name" become one
                    // entry with both messages. Results naming no member are skipped by
                    // SelectMany. Each entry is replaced and announced on every pass, even when
                    // its messages are unchanged.
                    var msgs = err.Select(r => r.ErrorMessage).ToList();

                    if (_errors.ContainsKey(err.Key))
                    {
                        List<string> outErrors;
                        _errors.TryRemove(err.Key, out outErrors);
                    }
                    _errors.TryAdd(err.Key, msgs);
                    OnErrorsChanged(err.Key);
                }
            }
        }
    }
}
