// Stand-in for the maker's A2L (ASAP2) reader library: one /begin ... /end block of an A2L file with its plain
// tokens and nested blocks (namespace Vector.McModule).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Vector.McModule
{
    internal class A2LBlock
    {
        public string Keyword;
        public List<string> Tokens = new List<string>();
        public List<A2LBlock> Children = new List<A2LBlock>();

        /// <summary>
        /// Reads the text into a tree of blocks under a root block with an empty keyword.
        /// </summary>
        public static A2LBlock Parse(string text)
        {
            A2LBlock root = new A2LBlock { Keyword = string.Empty };
            Stack<A2LBlock> stack = new Stack<A2LBlock>();
            stack.Push(root);
            List<string> tokens = Tokenize(text);
            for (int i = 0; i < tokens.Count; i++)
            {
                if (tokens[i] == "/begin" && i + 1 < tokens.Count)
                {
                    A2LBlock block = new A2LBlock { Keyword = tokens[++i] };
                    stack.Peek().Children.Add(block);
                    stack.Push(block);
                }
                else if (tokens[i] == "/end" && i + 1 < tokens.Count)
                {
                    i++;
                    if (stack.Count > 1)
                    {
                        stack.Pop();
                    }
                }
                else
                {
                    stack.Peek().Tokens.Add(tokens[i]);
                }
            }
            return root;
        }

        private static List<string> Tokenize(string text)
        {
            List<string> tokens = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
                {
                    int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? text.Length : end + 2;
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '/')
                {
                    int end = text.IndexOf('\n', i);
                    i = end < 0 ? text.Length : end + 1;
                }
                else if (c == '"')
                {
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (i < text.Length && text[i] != '"')
                    {
                        if (text[i] == '\\' && i + 1 < text.Length)
                        {
                            i++;
                        }
                        sb.Append(text[i++]);
                    }
                    i++;
                    tokens.Add("\"" + sb.ToString());
                }
                else
                {
                    int start = i;
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '"')
                    {
                        i++;
                    }
                    tokens.Add(text.Substring(start, i - start));
                }
            }
            return tokens;
        }

        /// <summary>
        /// The token at the index without the quote mark of a string, or an empty string.
        /// </summary>
        public string Text(int index)
        {
            if (index >= Tokens.Count)
            {
                return string.Empty;
            }
            return Tokens[index].StartsWith("\"") ? Tokens[index].Substring(1) : Tokens[index];
        }

        /// <summary>
        /// The token after a keyword, or null.
        /// </summary>
        public string After(string keyword, int offset = 1)
        {
            int index = Tokens.IndexOf(keyword);
            return index >= 0 && index + offset < Tokens.Count ? Text(index + offset) : null;
        }

        public A2LBlock Child(string keyword)
        {
            return Children.Find(child => child.Keyword == keyword);
        }

        public IEnumerable<A2LBlock> Descendants(string keyword)
        {
            foreach (A2LBlock child in Children)
            {
                if (child.Keyword == keyword)
                {
                    yield return child;
                }
                foreach (A2LBlock inner in child.Descendants(keyword))
                {
                    yield return inner;
                }
            }
        }

        public static double Number(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return 0;
            }
            if (token.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return ulong.Parse(token.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            double value;
            return double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
