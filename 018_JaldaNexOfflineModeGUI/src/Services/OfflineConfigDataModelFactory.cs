/*
 * Creates a fresh configuration data model whose root is an empty offline-source root group built
 * by the injected root-group factory.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class OfflineConfigDataModelFactory : IOfflineConfigDataModelFactory
    {
        public OfflineConfigDataModelFactory(IOfflineSourceRootGroupFactory factory)
        {

            if (factory == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => factory));
            }

            mFactory = factory;
        }

        public IOfflineConfigDataModel CreateDataModel()
        {
            // Each call asks the factory for a new root group over a new empty list, so models
            // made by separate calls do not share a root group or its member list.
            return new OfflineConfigDataModel(mFactory.CreateOfflineSourceRootGroup(new List<IOfflineSource>()));
        }

        private readonly IOfflineSourceRootGroupFactory mFactory;
    }
}
