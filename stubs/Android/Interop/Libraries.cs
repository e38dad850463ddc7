// Stand-in for the Java library bindings the RevenueCat binding names beside Mono.Android: Kotlin's stdlib
// (Xamarin.Kotlin.StdLib: the Function1/Function2 lambdas the game implements, DefaultConstructorMarker) and
// Android's org.json.JSONObject (Google Play Billing's ProductDetails is in stubs/Android/BillingClient). Peers of
// Java objects; the Java side of an SDK creates the objects and calls the lambdas
// (JavaSide.Call "invoke.(Ljava/lang/Object;)Ljava/lang/Object;").
using System;
using Android.Runtime;

namespace Kotlin.Jvm.Functions
{
	[Register("kotlin/jvm/functions/Function1", "", "Kotlin.Jvm.Functions.IFunction1Invoker")]
	public interface IFunction1 : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		[Register("invoke", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetInvoke_Ljava_lang_Object_Handler:Kotlin.Jvm.Functions.IFunction1Invoker, Xamarin.Kotlin.StdLib")]
		Java.Lang.Object Invoke(Java.Lang.Object p0);
	}

	[Register("kotlin/jvm/functions/Function2", "", "Kotlin.Jvm.Functions.IFunction2Invoker")]
	public interface IFunction2 : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		[Register("invoke", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Handler:Kotlin.Jvm.Functions.IFunction2Invoker, Xamarin.Kotlin.StdLib")]
		Java.Lang.Object Invoke(Java.Lang.Object p0, Java.Lang.Object p1);
	}
}

namespace Kotlin.Jvm.Internal
{
	[Register("kotlin/jvm/internal/DefaultConstructorMarker", DoNotGenerateAcw = true)]
	public sealed class DefaultConstructorMarker : Java.Lang.Object
	{
	}
}

namespace Org.Json
{
	[Register("org/json/JSONObject", DoNotGenerateAcw = true)]
	public class JSONObject : Java.Lang.Object
	{
		protected JSONObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
