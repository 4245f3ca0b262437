// Stand-in for the VALRELIO platform (host), written from its callers in src/: loader attributes
// that mark business classes.
using System;

namespace VALRELIO.Runtime.Core.Loaders
{
    public enum MetadataRuntimeType
    {
        Undefined, Base, Business, Component, Design, Entity, Enumeration, Generated, Ghost, Handwritten,
        ListPage, Mix, Normal, Query, Service, Standalone, Standard, Strongly, UI, UIController
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Enum, Inherited = false)]
    public sealed class BusinessAttribute : Attribute
    {
        public BusinessAttribute(string name, MetadataRuntimeType runtimeType) { Name = name; RuntimeType = runtimeType; }
        public string Name { get; private set; }
        public MetadataRuntimeType RuntimeType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class GeneratedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class VersionAttribute : Attribute
    {
        public VersionAttribute(string version) { }
    }
}
