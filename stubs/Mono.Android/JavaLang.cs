// Stand-in for the Java.Lang / Java.Lang.Reflect / Java.Util part of Mono.Android (not the package itself):
// managed peers without a JVM; reflection on hidden Java classes finds nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));
        IntPtr handle;
        internal object boxed;

        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { this.handle = handle; }

        public IntPtr Handle => handle;
        public virtual JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => typeof(Object);
        public Class Class => new Class(GetType());

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { handle = value; }

        /// <summary>
        /// Always null here, while Mono.Android returns the managed peer that wraps the handle.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }

        public override string ToString() => boxed != null ? boxed.ToString() : base.ToString();
        public override bool Equals(object obj) => boxed != null && obj is Object o ? Equals(boxed, o.boxed) : base.Equals(obj);
        public override int GetHashCode() => boxed != null ? boxed.GetHashCode() : base.GetHashCode();

        /// <summary>
        /// The primitive is kept in a plain Object's boxed field, not in a Java.Lang.Integer (or
        /// Long, Boolean, Double) peer as in Mono.Android. Equals and GetHashCode go through that
        /// boxed value, so two conversions of the same int compare equal.
        /// </summary>
        public static implicit operator Object(int value) => new Object { boxed = value };
        public static implicit operator Object(long value) => new Object { boxed = value };
        public static implicit operator Object(bool value) => new Object { boxed = value };
        public static implicit operator Object(double value) => new Object { boxed = value };
        public static implicit operator Object(string value) => value == null ? null : new Object { boxed = value };
        public static explicit operator int(Object value) => value?.boxed == null ? 0 : Convert.ToInt32(value.boxed);
        public static explicit operator long(Object value) => value?.boxed == null ? 0 : Convert.ToInt64(value.boxed);
        public static explicit operator bool(Object value) => value?.boxed != null && Convert.ToBoolean(value.boxed);
        public static explicit operator string(Object value) => value?.ToString();
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public interface ICharSequence : IJavaObject { }

    public class Class : Object
    {
        internal readonly System.Type type;
        public Class(System.Type type) { this.type = type; }

        public static Class ForName(string className)
        {
            // Looks the name up as a .NET type name, so a Java name such as "java.lang.String" is
            // not found and ends in ClassNotFoundException.
            var t = System.Type.GetType(className);
            if (t == null) throw new ClassNotFoundException(className);
            return new Class(t);
        }

        public string Name => type.FullName;
        public string SimpleName => type.Name;

        public Java.Lang.Reflect.Method GetMethod(string name, params Class[] parameterTypes)
        {
            throw new NoSuchMethodException(name);
        }

        /// <summary>
        /// Returns a Field for any name and never throws NoSuchFieldException, as Java does for a
        /// field that is not declared.
        /// </summary>
        public Java.Lang.Reflect.Field GetDeclaredField(string name) => new Java.Lang.Reflect.Field(name);
    }

    public sealed class Integer : Object
    {
        public static Class Type => new Class(typeof(int));
    }

    public sealed class Boolean : Object
    {
        public static Class Type => new Class(typeof(bool));
    }

    public sealed class String : Object
    {
        public static string ValueOf(Object obj) => obj == null ? "null" : obj.ToString();
        public static string ValueOf(int i) => i.ToString();
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        public static void Exit(int status) { System.Environment.Exit(status); }
    }

    public class Thread : Object
    {
        public interface IUncaughtExceptionHandler : IJavaObject
        {
            void UncaughtException(Thread t, Throwable e);
        }

        public static IUncaughtExceptionHandler DefaultUncaughtExceptionHandler { get; set; }
        /// <summary>
        /// Gives a new object on each call, while Java returns the same Thread object for the
        /// running thread.
        /// </summary>
        public static Thread CurrentThread() => new Thread();
        /// <summary>
        /// For a negative millis, -1 blocks forever here and any other negative throws
        /// ArgumentOutOfRangeException, where Java throws IllegalArgumentException. Values above
        /// int.MaxValue wrap on the cast.
        /// </summary>
        public static void Sleep(long millis) { System.Threading.Thread.Sleep((int)millis); }
    }

    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
        public Throwable(IntPtr handle, JniHandleOwnership transfer) { }

        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { }

        public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable(e?.Message, e);

        public void PrintStackTrace()
        {
            Console.Error.WriteLine(ToString());
        }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class ReflectiveOperationException : Exception
    {
        public ReflectiveOperationException(string message) : base(message) { }
    }

    public class ClassNotFoundException : ReflectiveOperationException
    {
        public ClassNotFoundException(string message) : base(message) { }
    }

    public class NoSuchMethodException : ReflectiveOperationException
    {
        public NoSuchMethodException(string message) : base(message) { }
    }

    public class NoSuchFieldException : ReflectiveOperationException
    {
        public NoSuchFieldException(string message) : base(message) { }
    }
}

namespace Java.Lang.Reflect
{
    public class AccessibleObject : Java.Lang.Object
    {
        public bool Accessible { get; set; }
    }

    public sealed class Field : AccessibleObject
    {
        readonly string name;
        internal Field(string name) { this.name = name; }
        public string Name => name;

        /// <summary>The native view's fields are not there to be written: nothing happens.</summary>
        public void Set(Java.Lang.Object @object, Java.Lang.Object value) { }
    }

    public sealed class Method : AccessibleObject
    {
        public Java.Lang.Object Invoke(Java.Lang.Object receiver, params Java.Lang.Object[] args) => null;
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        public Locale(string language) { Language = language; }
        public Locale(string language, string country) { Language = language; Country = country; }
        public string Language { get; }
        public string Country { get; }
        /// <summary>
        /// Carries the current culture's language only, with no country, unlike Java's default
        /// locale.
        /// </summary>
        public static Locale Default => new Locale(System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
        public override string ToString() => Country == null ? Language : Language + "_" + Country;
    }
}

namespace Java.Util.Concurrent.Atomic
{
    public class AtomicBoolean : Java.Lang.Object
    {
        int value;
        public AtomicBoolean() { }
        public AtomicBoolean(bool initialValue) { value = initialValue ? 1 : 0; }
        public bool Get() => System.Threading.Volatile.Read(ref value) != 0;
        public void Set(bool newValue) { System.Threading.Volatile.Write(ref value, newValue ? 1 : 0); }
        public bool CompareAndSet(bool expect, bool update) =>
            System.Threading.Interlocked.CompareExchange(ref value, update ? 1 : 0, expect ? 1 : 0) == (expect ? 1 : 0);
    }
}
