// Stand-in for DevExpress.XtraEditors.Registrator.UserRepositoryItemAttribute (third-party DevExpress).
using System;

namespace DevExpress.XtraEditors.Registrator
{
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registrationMethodName)
        {
            RegistrationMethodName = registrationMethodName;
        }

        public string RegistrationMethodName { get; }
    }
}
