/*
 * Gives every derived manager, such as LicenseManager, one Notification instance that is created
 * the first time the property is read and then reused.
 */
namespace Brabetia.Business.Core
{
    public class BaseManager
    {
        private Notification _notification;
        public Notification Notification
        {
            get
            {
                if (_notification == null)
                {
                    _notification = new Notification();
                }
                return _notification;
            }
        }
    }
}
