// Stand-in for the Java.Interop part of Mono.Android (not the package itself): no JVM exists here, so every
// JNI member call returns the type's default and object creation gives an empty reference.
using System;

namespace Java.Interop
{
    public interface IJavaPeerable { }

    public enum JniObjectReferenceType { Invalid = 0, Local = 1, Global = 2, WeakGlobal = 3 }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
        {
            Handle = handle;
            Type = type;
        }
        public IntPtr Handle { get; }
        public JniObjectReferenceType Type { get; }
        public bool IsValid => Handle != IntPtr.Zero;
    }

    public struct JniArgumentValue
    {
        readonly long value;
        public JniArgumentValue(bool value) { this.value = value ? 1 : 0; }
        public JniArgumentValue(sbyte value) { this.value = value; }
        public JniArgumentValue(int value) { this.value = value; }
        public JniArgumentValue(long value) { this.value = value; }
        public JniArgumentValue(float value) { this.value = BitConverter.SingleToInt32Bits(value); }
        public JniArgumentValue(double value) { this.value = BitConverter.DoubleToInt64Bits(value); }
        public JniArgumentValue(IntPtr value) { this.value = (long)value; }
        public JniArgumentValue(JniObjectReference value) { this.value = (long)value.Handle; }
    }

    public class JniType
    {
        /// <summary>
        /// The name is only stored and never looked up, so an unknown class name raises nothing
        /// here, unlike the real JniType, which resolves the class through JNI.
        /// </summary>
        public JniType(string name) { Name = name; }
        public string Name { get; }
        public JniObjectReference PeerReference => default;
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods();
            StaticMethods = new JniStaticMethods();
            InstanceFields = new JniInstanceFields();
            StaticFields = new JniStaticFields();
        }
        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniInstanceFields InstanceFields { get; }
        public JniStaticFields StaticFields { get; }
    }

    public unsafe class JniInstanceMethods
    {
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => default;
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }
        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
        public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
        public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
        public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
        public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
        public long InvokeAbstractInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
        public sbyte InvokeVirtualSByteMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
        public double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
        public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
    }

    public unsafe class JniStaticMethods
    {
        public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) { }
        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => default;
        public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => false;
        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => 0;
        public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => 0;
        public sbyte InvokeSByteMethod(string encodedMember, JniArgumentValue* parameters) => 0;
    }

    public class JniInstanceFields
    {
        public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => default;
        public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => false;
        public double GetDoubleValue(string encodedMember, IJavaPeerable self) => 0;
        public int GetInt32Value(string encodedMember, IJavaPeerable self) => 0;
        public long GetInt64Value(string encodedMember, IJavaPeerable self) => 0;
        public sbyte GetSByteValue(string encodedMember, IJavaPeerable self) => 0;
        /// <summary>
        /// Written values are dropped, so a later GetXxxValue for the same member still gives the
        /// type's default rather than the value set.
        /// </summary>
        public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) { }
        public void SetValue(string encodedMember, IJavaPeerable self, bool value) { }
        public void SetValue(string encodedMember, IJavaPeerable self, double value) { }
        public void SetValue(string encodedMember, IJavaPeerable self, int value) { }
        public void SetValue(string encodedMember, IJavaPeerable self, long value) { }
        public void SetValue(string encodedMember, IJavaPeerable self, sbyte value) { }
    }

    public class JniStaticFields
    {
        public JniObjectReference GetObjectValue(string encodedMember) => default;
        public bool GetBooleanValue(string encodedMember) => false;
        public int GetInt32Value(string encodedMember) => 0;
        public long GetInt64Value(string encodedMember) => 0;
        public sbyte GetSByteValue(string encodedMember) => 0;
        /// <summary>
        /// As with the instance fields, a static value that is set is not kept, so a later read
        /// gives the default.
        /// </summary>
        public void SetValue(string encodedMember, JniObjectReference value) { }
        public void SetValue(string encodedMember, bool value) { }
        public void SetValue(string encodedMember, int value) { }
        public void SetValue(string encodedMember, long value) { }
        public void SetValue(string encodedMember, sbyte value) { }
    }
}
