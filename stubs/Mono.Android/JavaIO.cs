// Stand-in for the Java.IO and Org.Json parts of Mono.Android (not the package itself): files, streams and
// readers over the local file system, and a JSON object over System.Text.Json.
using System;
using System.IO;
using Android.Runtime;

namespace Java.IO
{
    public interface ISerializable : IJavaObject { }
    public interface ICloseable : IJavaObject { void Close(); }

    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    public class File : Java.Lang.Object, ISerializable
    {
        readonly string path;
        public File(string pathname) { path = pathname; }
        public File(string parent, string child) { path = System.IO.Path.Combine(parent ?? "", child ?? ""); }
        public File(File parent, string child) : this(parent?.AbsolutePath, child) { }

        public string AbsolutePath => System.IO.Path.GetFullPath(path);
        public string Path => path;
        public string Name => System.IO.Path.GetFileName(path.TrimEnd('/'));
        public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);
        public File ParentFile => Parent == null ? null : new File(Parent);
        public bool IsDirectory => Directory.Exists(path);
        public bool IsFile => System.IO.File.Exists(path);
        public bool Exists() => System.IO.File.Exists(path) || Directory.Exists(path);
        public long Length() => System.IO.File.Exists(path) ? new FileInfo(path).Length : 0;
        public bool Mkdirs()
        {
            if (Directory.Exists(path)) return false;
            // Where the path names an existing file, Directory.CreateDirectory throws IOException
            // here, while Java's mkdirs returns false.
            Directory.CreateDirectory(path);
            return true;
        }
        public bool Delete()
        {
            try
            {
                if (System.IO.File.Exists(path)) { System.IO.File.Delete(path); return true; }
                if (Directory.Exists(path)) { Directory.Delete(path); return true; }
            }
            catch (System.IO.IOException) { }
            catch (UnauthorizedAccessException) { }
            return false;
        }
        public File[] ListFiles()
        {
            if (!Directory.Exists(path)) return null;
            return Array.ConvertAll(Directory.GetFileSystemEntries(path), p => new File(p));
        }
        public override string ToString() => path;
    }

    public abstract class OutputStream : Java.Lang.Object, ICloseable
    {
        public abstract void Write(byte[] b, int off, int len);
        public virtual void Write(byte[] b) { Write(b, 0, b.Length); }
        public virtual void Flush() { }
        public virtual void Close() { }
    }

    public class FileOutputStream : OutputStream
    {
        readonly FileStream stream;
        public FileOutputStream(File file) : this(file, false) { }
        public FileOutputStream(File file, bool append)
        {
            try { stream = new FileStream(file.AbsolutePath, append ? FileMode.Append : FileMode.Create, FileAccess.Write); }
            catch (System.IO.IOException e) { throw new FileNotFoundException(e.Message); }
            catch (UnauthorizedAccessException e) { throw new FileNotFoundException(e.Message); }
        }
        public FileOutputStream(string name) : this(new File(name)) { }
        public override void Write(byte[] b, int off, int len) { stream.Write(b, off, len); }
        public override void Flush() { stream.Flush(); }
        public override void Close() { stream.Dispose(); }
    }

    public abstract class Reader : Java.Lang.Object, ICloseable
    {
        internal TextReader inner;
        public virtual void Close() { inner?.Dispose(); }
    }

    public class FileReader : Reader
    {
        public FileReader(string fileName)
        {
            try { inner = new StreamReader(fileName); }
            catch (System.IO.IOException e) { throw new FileNotFoundException(e.Message); }
            catch (UnauthorizedAccessException e) { throw new FileNotFoundException(e.Message); }
        }
        public FileReader(File file) : this(file.AbsolutePath) { }
    }

    public class BufferedReader : Reader
    {
        public BufferedReader(Reader @in) { inner = @in.inner; }
        public string ReadLine() => inner.ReadLine();
    }
}

namespace Org.Json
{
    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }

    public class JSONObject : Java.Lang.Object
    {
        readonly System.Text.Json.JsonElement root;

        public JSONObject() { root = System.Text.Json.JsonDocument.Parse("{}").RootElement; }

        public JSONObject(string json)
        {
            try
            {
                root = System.Text.Json.JsonDocument.Parse(json).RootElement;
            }
            catch (System.Exception e)
            {
                throw new JSONException(e.Message);
            }
            if (root.ValueKind != System.Text.Json.JsonValueKind.Object)
                throw new JSONException("Value is not a JSONObject");
        }

        public bool Has(string name) => root.TryGetProperty(name, out _);

        public string OptString(string name) => OptString(name, "");

        public string OptString(string name, string fallback)
        {
            // A property holding JSON null gives the fallback in this stub, while Android's
            // optString returns the text "null".
            if (!root.TryGetProperty(name, out var v) || v.ValueKind == System.Text.Json.JsonValueKind.Null) return fallback;
            return v.ValueKind == System.Text.Json.JsonValueKind.String ? v.GetString() : v.GetRawText();
        }

        public int OptInt(string name) => OptInt(name, 0);

        public int OptInt(string name, int fallback)
        {
            if (!root.TryGetProperty(name, out var v)) return fallback;
            if (v.ValueKind == System.Text.Json.JsonValueKind.Number && v.TryGetDouble(out var d)) return (int)d;
            if (v.ValueKind == System.Text.Json.JsonValueKind.String && double.TryParse(v.GetString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d)) return (int)d;
            return fallback;
        }

        public string GetString(string name)
        {
            if (!root.TryGetProperty(name, out var v)) throw new JSONException("No value for " + name);
            return v.ValueKind == System.Text.Json.JsonValueKind.String ? v.GetString() : v.GetRawText();
        }

        public override string ToString() => root.GetRawText();
    }
}
