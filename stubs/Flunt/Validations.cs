// Stand-in for the Flunt 1.x package (Flunt.Validations), which no registry here serves:
// the fluent rules this suite calls; each adds a Notification(property, message) when its condition fails.
using System;
using Flunt.Notifications;

namespace Flunt.Validations
{
    public interface IValidatable
    {
        void Validate();
    }

    public class Contract : Notifiable
    {
        private Contract Check(bool ok, string property, string message)
        {
            if (!ok)
                AddNotification(property, message);
            return this;
        }

        public Contract IsTrue(bool val, string property, string message) => Check(val, property, message);
        public Contract IsFalse(bool val, string property, string message) => Check(!val, property, message);

        public Contract IsNotNullOrEmpty(string val, string property, string message) => Check(!string.IsNullOrEmpty(val), property, message);
        public Contract HasMinLen(string val, int min, string property, string message) => Check((val ?? "").Length >= min, property, message);
        public Contract HasMaxLengthIfNotNullOrEmpty(string val, int max, string property, string message) => Check(string.IsNullOrEmpty(val) || val.Length <= max, property, message);

        /// <summary>Valid when from &lt; val &lt; to (both bounds excluded).</summary>
        public Contract IsBetween(int val, int from, int to, string property, string message) => Check(val > from && val < to, property, message);

        public Contract IsGreaterThan(decimal val, decimal comparer, string property, string message) => Check(val > comparer, property, message);
        public Contract IsGreaterOrEqualsThan(decimal val, decimal comparer, string property, string message) => Check(val >= comparer, property, message);
        public Contract IsGreaterOrEqualsThan(DateTime val, DateTime comparer, string property, string message) => Check(val >= comparer, property, message);
        public Contract IsLowerOrEqualsThan(decimal val, decimal comparer, string property, string message) => Check(val <= comparer, property, message);
    }
}
