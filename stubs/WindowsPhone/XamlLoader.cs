// Stand-in for the phone's XAML reader, behind Application.LoadComponent: makes the elements of the
// presentation namespace and of clr-namespace mappings, sets the attributes that the stand-in types
// have, hooks event attributes to the root's handlers, and skips what the stand-in has not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;

namespace Microsoft.Phone
{
    internal class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly string[] PresentationNamespaces =
            { "System.Windows", "System.Windows.Controls", "System.Windows.Media", "System.Windows.Media.Animation" };

        readonly object root;
        readonly Dictionary<string, object> names = new Dictionary<string, object>();

        XamlLoader(object root)
        {
            this.root = root;
        }

        public static void Load(object root, XElement xaml)
        {
            new XamlLoader(root).Fill(root, xaml);
        }

        Type ResolveType(XName name)
        {
            string ns = name.NamespaceName;
            if (ns == Presentation)
            {
                foreach (string clr in PresentationNamespaces)
                {
                    Type type = typeof(XamlLoader).Assembly.GetType(clr + "." + name.LocalName);
                    if (type != null)
                        return type;
                }
            }
            else if (ns.StartsWith("clr-namespace:", StringComparison.Ordinal))
            {
                string[] parts = ns.Substring("clr-namespace:".Length).Split(';');
                Assembly assembly = parts.Length > 1
                    ? Assembly.Load(parts[1].Substring("assembly=".Length))
                    : root.GetType().Assembly;
                return assembly.GetType(parts[0] + "." + name.LocalName);
            }
            return null;
        }

        object Create(XElement element)
        {
            Type type = ResolveType(element.Name);
            // An element whose type is not found is dropped along with its whole subtree, where
            // the phone's reader throws a XamlParseException.
            if (type == null)
                return null;
            object created = Activator.CreateInstance(type);
            Fill(created, element);
            return created;
        }

        void Fill(object target, XElement element)
        {
            if (target is DependencyObject)
                ((DependencyObject)target).NameScope = names;
            foreach (XAttribute attribute in element.Attributes())
                SetAttribute(target, element, attribute);
            foreach (XElement child in element.Elements())
            {
                string local = child.Name.LocalName;
                int dot = local.IndexOf('.');
                if (dot < 0)
                {
                    AddContent(target, Create(child));
                    continue;
                }
                // A property element: its children fill a collection, or its one child is the value.
                PropertyInfo property = target.GetType().GetProperty(local.Substring(dot + 1));
                // A property element that names no property is skipped, where the phone's reader
                // throws.
                if (property == null)
                    continue;
                foreach (XElement item in child.Elements())
                {
                    object value = Create(item);
                    if (value == null)
                        continue;
                    object current = property.GetValue(target);
                    if (current is IDictionary)
                        ((IDictionary)current)[(string)item.Attribute(X + "Key") ?? (string)item.Attribute(X + "Name")] = value;
                    else if (current is IList)
                        ((IList)current).Add(value);
                    else
                        property.SetValue(target, value);
                }
            }
        }

        static void AddContent(object parent, object child)
        {
            if (child == null)
                return;
            foreach (string name in new[] { "Children", "Content" })
            {
                PropertyInfo property = parent.GetType().GetProperty(name);
                if (property == null)
                    continue;
                if (property.GetValue(parent) is IList)
                    ((IList)property.GetValue(parent)).Add(child);
                else
                    property.SetValue(parent, child);
                return;
            }
        }

        void SetAttribute(object target, XElement element, XAttribute attribute)
        {
            string local = attribute.Name.LocalName;
            if (attribute.IsNamespaceDeclaration)
                return;
            if (attribute.Name.Namespace == X)
            {
                if (local == "Name")
                {
                    names[attribute.Value] = target;
                    SetProperty(target, "Name", attribute.Value);
                }
                return;
            }
            // Markup extensions, such as the phone theme's {StaticResource} values, are skipped.
            if (attribute.Value.StartsWith("{", StringComparison.Ordinal))
                return;
            int dot = local.IndexOf('.');
            if (dot > 0)
            {
                // An attached property: the owner's static SetNAME, where the stand-in has one.
                XNamespace ns = attribute.Name.Namespace == XNamespace.None ? element.Name.Namespace : attribute.Name.Namespace;
                Type owner = ResolveType(ns + local.Substring(0, dot));
                MethodInfo setter = owner == null ? null : owner.GetMethod("Set" + local.Substring(dot + 1));
                if (setter != null)
                    setter.Invoke(null, new[] { target, Convert(attribute.Value, setter.GetParameters()[1].ParameterType) });
                return;
            }
            EventInfo handled = target.GetType().GetEvent(local);
            if (handled != null)
            {
                MethodInfo handler = root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, root, handler));
                return;
            }
            SetProperty(target, local, attribute.Value);
        }

        static void SetProperty(object target, string name, string text)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            // An attribute that names no writable property is ignored; the phone's reader throws a
            // XamlParseException for it.
            if (property != null && property.CanWrite)
                property.SetValue(target, Convert(text, property.PropertyType));
        }

        static object Convert(string text, Type type)
        {
            // Text is converted only by enum parsing, TimeSpan.Parse or Convert.ChangeType,
            // without the conversions the phone's reader makes from text to brushes, thicknesses
            // or points.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(object))
                return text;
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
