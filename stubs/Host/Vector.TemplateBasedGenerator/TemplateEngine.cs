// Stand-in for the maker's template utility (Vector.TemplateBasedGenerator): loads the named templates
// of an embedded text file and fills one with the objects passed.
//
// A template file holds templates of the form
//     Name(arg1, arg2) ::= <<
//     text $arg1.Property.Property$ text
//     $foreach item in arg2.Items$...$item.Name$...$end$
//     $if arg1.Flag$...$else$...$end$      ($if !arg1.Flag$ negates)
//     >>
// `$$` writes a dollar sign. A directive followed by a line break swallows that line break.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Vector.TemplateBasedGenerator
{
    /// <summary>
    /// A set of named text templates.
    /// </summary>
    public class TemplateEngine
    {
        private static readonly Regex sTemplateRegex = new Regex(
            @"^(\w+)\(([^)]*)\)[ \t]*::=[ \t]*<<\r?\n(.*?)^>>[ \t]*$", RegexOptions.Multiline | RegexOptions.Singleline);

        private readonly Dictionary<string, Template> mTemplates = new Dictionary<string, Template>();

        /// <summary>
        /// Loads the templates of a text file embedded, under the given manifest name, in the
        /// calling assembly.
        /// </summary>
        public static TemplateEngine CreateFromResource(string resourceName)
        {
            Assembly assembly = Assembly.GetCallingAssembly();
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new ArgumentException("Template resource not found: " + resourceName);
                }
                using (StreamReader reader = new StreamReader(stream))
                {
                    return new TemplateEngine(reader.ReadToEnd());
                }
            }
        }

        public TemplateEngine(string text)
        {
            foreach (Match match in sTemplateRegex.Matches(text))
            {
                List<string> parameters = new List<string>();
                foreach (string p in match.Groups[2].Value.Split(','))
                {
                    if (p.Trim().Length > 0)
                    {
                        parameters.Add(p.Trim());
                    }
                }
                int pos = 0;
                string stop;
                Template template = new Template();
                template.Parameters = parameters;
                template.Body = Parse(match.Groups[3].Value, ref pos, out stop);
                mTemplates[match.Groups[1].Value] = template;
            }
        }

        /// <summary>
        /// Fills the named template, its parameters taking the arguments in order.
        /// </summary>
        public string InstantiateTemplate(string name, params object[] args)
        {
            Template template;
            if (!mTemplates.TryGetValue(name, out template))
            {
                throw new ArgumentException("No template " + name);
            }
            Dictionary<string, object> scope = new Dictionary<string, object>();
            for (int i = 0; i < template.Parameters.Count; i++)
            {
                scope[template.Parameters[i]] = (args != null && i < args.Length) ? args[i] : null;
            }
            StringBuilder result = new StringBuilder();
            Write(template.Body, scope, result, name);
            return result.ToString();
        }

        #region Parsing

        private class Template
        {
            public List<string> Parameters;
            public List<Node> Body;
        }

        private class Node
        {
            public string Text;        // literal text, or null
            public string Kind;        // "value", "foreach", "if"
            public string Variable;    // foreach variable
            public string Path;        // value/collection/condition path
            public bool Negate;
            public List<Node> Children;
            public List<Node> ElseChildren;
        }

        private static List<Node> Parse(string text, ref int pos, out string stop)
        {
            List<Node> nodes = new List<Node>();
            StringBuilder literal = new StringBuilder();
            stop = null;
            while (pos < text.Length)
            {
                int start = text.IndexOf('$', pos);
                if (start < 0)
                {
                    literal.Append(text, pos, text.Length - pos);
                    pos = text.Length;
                    break;
                }
                literal.Append(text, pos, start - pos);
                int end = text.IndexOf('$', start + 1);
                if (end < 0)
                {
                    throw new FormatException("Unclosed $ in template");
                }
                string tag = text.Substring(start + 1, end - start - 1).Trim();
                pos = end + 1;
                if (tag.Length == 0)
                {
                    literal.Append('$');
                    continue;
                }
                bool directive = tag == "end" || tag == "else" || tag.StartsWith("foreach ") || tag.StartsWith("if ");
                if (directive)
                {
                    // A directive ending its line takes the line break with it.
                    if (pos < text.Length && text[pos] == '\r') pos++;
                    if (pos < text.Length && text[pos] == '\n') pos++;
                }
                if (literal.Length > 0)
                {
                    nodes.Add(new Node { Text = literal.ToString() });
                    literal.Length = 0;
                }
                if (tag == "end" || tag == "else")
                {
                    stop = tag;
                    return nodes;
                }
                Node node = new Node();
                string inner;
                if (tag.StartsWith("foreach "))
                {
                    string[] words = tag.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    node.Kind = "foreach";
                    node.Variable = words[1];
                    node.Path = words[3];
                    node.Children = Parse(text, ref pos, out inner);
                }
                else if (tag.StartsWith("if "))
                {
                    node.Kind = "if";
                    node.Path = tag.Substring(3).Trim();
                    node.Negate = node.Path.StartsWith("!");
                    node.Path = node.Path.TrimStart('!');
                    node.Children = Parse(text, ref pos, out inner);
                    if (inner == "else")
                    {
                        node.ElseChildren = Parse(text, ref pos, out inner);
                    }
                }
                else
                {
                    node.Kind = "value";
                    node.Path = tag;
                }
                nodes.Add(node);
            }
            if (literal.Length > 0)
            {
                nodes.Add(new Node { Text = literal.ToString() });
            }
            return nodes;
        }

        #endregion Parsing

        #region Filling

        private static void Write(List<Node> nodes, Dictionary<string, object> scope, StringBuilder result, string templateName)
        {
            foreach (Node node in nodes)
            {
                if (node.Text != null)
                {
                    result.Append(node.Text);
                }
                else if (node.Kind == "value")
                {
                    object value = Resolve(node.Path, scope, templateName);
                    if (value is bool)
                    {
                        result.Append((bool)value ? "true" : "false");
                    }
                    else if (value != null)
                    {
                        result.Append(value);
                    }
                }
                else if (node.Kind == "if")
                {
                    bool condition = IsTrue(Resolve(node.Path, scope, templateName)) != node.Negate;
                    if (condition)
                    {
                        Write(node.Children, scope, result, templateName);
                    }
                    else if (node.ElseChildren != null)
                    {
                        Write(node.ElseChildren, scope, result, templateName);
                    }
                }
                else
                {
                    IEnumerable items = Resolve(node.Path, scope, templateName) as IEnumerable;
                    if (items == null)
                    {
                        continue;
                    }
                    Dictionary<string, object> inner = new Dictionary<string, object>(scope);
                    foreach (object item in items)
                    {
                        inner[node.Variable] = item;
                        Write(node.Children, inner, result, templateName);
                    }
                }
            }
        }

        private static bool IsTrue(object value)
        {
            if (value == null) return false;
            if (value is bool) return (bool)value;
            if (value is string) return ((string)value).Length > 0;
            IEnumerable items = value as IEnumerable;
            if (items != null) return items.GetEnumerator().MoveNext();
            return true;
        }

        private static object Resolve(string path, Dictionary<string, object> scope, string templateName)
        {
            string[] names = path.Split('.');
            object value;
            if (!scope.TryGetValue(names[0], out value))
            {
                throw new ArgumentException("Template " + templateName + ": unknown name " + names[0]);
            }
            for (int i = 1; i < names.Length && value != null; i++)
            {
                try
                {
                    value = Member(value, names[i], templateName);
                }
                catch (TargetInvocationException e)
                {
                    throw new InvalidOperationException("Template " + templateName + ": " + path + ": " + e.InnerException.Message, e.InnerException);
                }
            }
            return value;
        }

        private static object Member(object target, string name, string templateName)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return property.GetValue(target, null);
                }
                FieldInfo field = type.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
                MethodInfo method = type.GetMethod(name, flags | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    return method.Invoke(target, null);
                }
            }
            // Members of interfaces that the object implements explicitly.
            foreach (Type type in target.GetType().GetInterfaces())
            {
                PropertyInfo property = type.GetProperty(name);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return property.GetValue(target, null);
                }
            }
            throw new ArgumentException("Template " + templateName + ": " + target.GetType().Name + " has no member " + name);
        }

        #endregion Filling
    }
}
