using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AndroidHost;
using Xunit;

namespace SleepInterventionSystem.Tests.Start
{
    /// <summary>Records the lines the stand-ins write to standard output (toasts, alerts, loading, notifications) while it is
    /// open, passing them on.</summary>
    internal sealed class PhoneScreen : TextWriter
    {
        private readonly TextWriter _original = Console.Out;
        private readonly List<string> _lines = new List<string>();
        private readonly StringBuilder _line = new StringBuilder();

        public PhoneScreen() { Console.SetOut(this); }

        public override Encoding Encoding => Encoding.UTF8;

        public override void Write(char value)
        {
            _original.Write(value);
            lock (_lines)
            {
                if (value == '\n') { _lines.Add(_line.ToString().TrimEnd('\r')); _line.Clear(); }
                else _line.Append(value);
            }
        }

        public IReadOnlyList<string> Lines { get { lock (_lines) return _lines.ToList(); } }

        public string Text => string.Join("\n", Lines);

        /// <summary>True once a line holding <paramref name="text"/> was written.</summary>
        public bool Shows(string text) => Lines.Any(l => l.Contains(text));

        /// <summary>Pumps until a line holding <paramref name="text"/> was written.</summary>
        public void WaitFor(Host host, string text, int seconds = 30)
        {
            Assert.True(host.RunUntil(() => Shows(text), TimeSpan.FromSeconds(seconds)),
                $"'{text}' was not shown; on screen: {host.Screen}; lines: {string.Join(" | ", Lines.TakeLast(15))}");
        }

        protected override void Dispose(bool disposing)
        {
            Console.SetOut(_original);
            base.Dispose(disposing);
        }
    }
}
