// Stand-in for the marshal delegates the Xamarin.Android binding generator emits into each binding assembly
// (global namespace). The RevenueCat binding carries its own in __NamespaceMapping__.cs; AmazonIapBinding has none, so the
// ones its n_* callbacks use are here, visible to it alone (InternalsVisibleTo).
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("AmazonIapBinding")]

delegate IntPtr _JniMarshal_PP_L(IntPtr jnienv, IntPtr klass);
delegate IntPtr _JniMarshal_PPL_L(IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate bool _JniMarshal_PP_Z(IntPtr jnienv, IntPtr klass);
delegate IntPtr _JniMarshal_PPZ_L(IntPtr jnienv, IntPtr klass, bool p0);
