// Missing part of this binding (the JNI marshal delegates the binding generator emits beside the bound
// classes, not the SDK itself): one delegate per native callback signature the n_* callbacks use.
using System;
using System.Runtime.InteropServices;

delegate void _JniMarshal_PPILL_V (IntPtr p0, IntPtr p1, int p2, IntPtr p3, IntPtr p4);
delegate IntPtr _JniMarshal_PPIL_L (IntPtr p0, IntPtr p1, int p2, IntPtr p3);
delegate void _JniMarshal_PPI_V (IntPtr p0, IntPtr p1, int p2);
delegate bool _JniMarshal_PPI_Z (IntPtr p0, IntPtr p1, int p2);
delegate IntPtr _JniMarshal_PPLL_L (IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
delegate IntPtr _JniMarshal_PPL_L (IntPtr p0, IntPtr p1, IntPtr p2);
delegate void _JniMarshal_PPL_V (IntPtr p0, IntPtr p1, IntPtr p2);
delegate IntPtr _JniMarshal_PPZ_L (IntPtr p0, IntPtr p1, bool p2);
delegate void _JniMarshal_PPZ_V (IntPtr p0, IntPtr p1, bool p2);
delegate int _JniMarshal_PP_I (IntPtr p0, IntPtr p1);
delegate long _JniMarshal_PP_J (IntPtr p0, IntPtr p1);
delegate IntPtr _JniMarshal_PP_L (IntPtr p0, IntPtr p1);
delegate void _JniMarshal_PP_V (IntPtr p0, IntPtr p1);
delegate bool _JniMarshal_PP_Z (IntPtr p0, IntPtr p1);
