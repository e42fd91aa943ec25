// Stand-in for the Flunt 1.x package (Flunt.Notifications), which no registry here serves:
// only the members this suite calls.
using System.Collections.Generic;
using System.Linq;

namespace Flunt.Notifications
{
    public class Notification
    {
        public Notification(string property, string message)
        {
            Property = property;
            Message = message;
        }

        public string Property { get; }
        public string Message { get; }
    }

    public abstract class Notifiable
    {
        private readonly List<Notification> _notifications = new List<Notification>();

        public IReadOnlyCollection<Notification> Notifications => _notifications;
        public bool Valid => _notifications.Count == 0;
        public bool Invalid => !Valid;

        public void AddNotification(string property, string message)
        {
            _notifications.Add(new Notification(property, message));
        }

        public void AddNotifications(IReadOnlyCollection<Notification> notifications)
        {
            _notifications.AddRange(notifications);
        }

        public void AddNotifications(params Notifiable[] items)
        {
            foreach (var item in items.Where(i => i != null))
                AddNotifications(item.Notifications);
        }
    }
}
