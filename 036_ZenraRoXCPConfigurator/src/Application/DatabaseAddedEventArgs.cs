/*
 * Carries a VDatabase as event data; it is stored once by the constructor and then only read
 * through the Database property.
 */
using System;
using ZenraRo.XCPConfigurator.Database;

namespace ZenraRo.XCPConfigurator.Application
{
    internal class DatabaseAddedEventArgs : EventArgs
    {
        private VDatabase mDatabase;

        public DatabaseAddedEventArgs(VDatabase database)
        {
            this.mDatabase = database;
        }

        public VDatabase Database
        {
            get { return this.mDatabase; }
        }
    }
}
