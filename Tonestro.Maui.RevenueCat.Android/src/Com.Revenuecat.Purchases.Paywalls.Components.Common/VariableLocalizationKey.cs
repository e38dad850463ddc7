/*
 * Exposes a Java enum of localization keys to .NET as a sealed wrapper. Each static property reads
 * one Java enum constant by name through JNI and wraps it, and ValueOf and Values call the enum's
 * static Java methods of the same names. All lookups go through one JniPeerMembers table bound to
 * the Java class path, which is created on first use of the type. No C# field caches the
 * constants, so each property access crosses JNI again.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls.Components.Common
{
	/// <summary>
	/// The Register path uses slashes, as JNI class names do. DoNotGenerateAcw=true means no Java
	/// callable wrapper is generated here, so the Java enum must already be present in the app at
	/// run time.
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey", DoNotGenerateAcw=true)]
	public sealed class VariableLocalizationKey : global::Java.Lang.Enum {
		/// <summary>Enum constant for ANNUAL</summary>
		[Register ("ANNUAL")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Annual {
			// Worked example of the id below: splitting at the dot gives the field name ANNUAL and
			// a signature starting with L and ending with a semicolon, which marks an object of
			// this enum's class. Both parts must match the Java declaration, or the field lookup
			// fails at first access rather than at build time.
			get {
				const string __id = "ANNUAL.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for ANNUALLY</summary>
		[Register ("ANNUALLY")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Annually {
			// Properties in this class follow the ASCII order of the Java names. That is why
			// ANNUALLY precedes ANNUAL_SHORT: 'L' (76) sorts below '_' (95). The order says
			// nothing about Java ordinals; call Ordinal() on a returned constant to get one.
			get {
				const string __id = "ANNUALLY.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for ANNUAL_SHORT</summary>
		[Register ("ANNUAL_SHORT")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey AnnualShort {
			// GetObjectValue returns a JNI local reference. Passing its Handle with
			// TransferLocalRef gives ownership to GetObject, which releases it after wrapping, so
			// unlike ValueOf this getter needs no finally block.
			get {
				const string __id = "ANNUAL_SHORT.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for DAILY</summary>
		[Register ("DAILY")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Daily {
			// The first read of _members from any getter runs the static initializer, so these
			// properties can sit above the field's declaration without ever seeing it unset.
			get {
				const string __id = "DAILY.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for DAY</summary>
		[Register ("DAY")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Day {
			// Java holds one object per enum constant, so the DAY read here and ValueOf("DAY")
			// refer to the same Java instance, even when the managed wrappers are obtained
			// separately.
			get {
				const string __id = "DAY.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for DAY_SHORT</summary>
		[Register ("DAY_SHORT")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey DayShort {
			// Repeated calls fetch the field over JNI each time. Code that reads a constant in a
			// tight loop can keep the returned wrapper in a local instead.
			get {
				const string __id = "DAY_SHORT.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for FREE_PRICE</summary>
		[Register ("FREE_PRICE")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey FreePrice {
			// FreePrice is only a C# rendering of the name. At run time only the Java name
			// FREE_PRICE inside the id is used, so renaming the property does not change which
			// field is read.
			get {
				const string __id = "FREE_PRICE.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for LIFETIME</summary>
		[Register ("LIFETIME")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Lifetime {
			// Name() on the returned object gives back the Java name LIFETIME, which is the string
			// ValueOf expects. Passing the C# spelling Lifetime to ValueOf would not match any
			// constant.
			get {
				const string __id = "LIFETIME.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for MONTH</summary>
		[Register ("MONTH")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Month {
			// No instance is needed here: reading a static Java field only requires the class
			// reference held by _members.
			get {
				const string __id = "MONTH.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for MONTHLY</summary>
		[Register ("MONTHLY")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Monthly {
			// MONTHLY and MONTH are distinct Java fields. Field lookup by name is exact and
			// case-sensitive, so the id must keep the exact suffix.
			get {
				const string __id = "MONTHLY.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for MONTH_SHORT</summary>
		[Register ("MONTH_SHORT")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey MonthShort {
			// If the Java class had no field by this name, the lookup would fail with a Java-side
			// error, raised as an exception at the first read of this property.
			get {
				const string __id = "MONTH_SHORT.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_DAYS_SHORT</summary>
		[Register ("NUM_DAYS_SHORT")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumDaysShort {
			// NUM_DAYS_SHORT sorts before NUM_DAY_FEW because 'S' (83) is below '_' (95). That is
			// why the short form heads its group here.
			get {
				const string __id = "NUM_DAYS_SHORT.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_DAY_FEW</summary>
		[Register ("NUM_DAY_FEW")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumDayFew {
			// The NUM_DAY_ keys that follow differ only by suffix: FEW, MANY, ONE, OTHER, TWO and
			// ZERO. A typo in an id suffix does not fall back to a neighbouring key; it makes the
			// lookup fail.
			get {
				const string __id = "NUM_DAY_FEW.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_DAY_MANY</summary>
		[Register ("NUM_DAY_MANY")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumDayMany {
			// The getters are declared non-nullable, while ValueOf and Values are declared
			// nullable. The getters rely on the Java field holding its constant, which Java enum
			// initialization sets once the class is loaded.
			get {
				const string __id = "NUM_DAY_MANY.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_DAY_ONE</summary>
		[Register ("NUM_DAY_ONE")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumDayOne {
			// Reading a static field makes the JVM initialize the Java class if that has not
			// happened yet, so the first such read may run the enum's static setup.
			get {
				const string __id = "NUM_DAY_ONE.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_DAY_OTHER</summary>
		[Register ("NUM_DAY_OTHER")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumDayOther {
			// These wrappers are not compile-time constants, so they cannot be C# case labels. To
			// branch on a key, compare against these properties with Equals or switch on Name() or
			// Ordinal().
			get {
				const string __id = "NUM_DAY_OTHER.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_DAY_TWO</summary>
		[Register ("NUM_DAY_TWO")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumDayTwo {
			// The signature part of the id names this enum class itself, so only a field of this
			// type matches. A same-named field of another type would not be found.
			get {
				const string __id = "NUM_DAY_TWO.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_DAY_ZERO</summary>
		[Register ("NUM_DAY_ZERO")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumDayZero {
			// GetObject<T> may create the wrapper through the internal (IntPtr,
			// JniHandleOwnership) constructor below, passing the ownership flag through.
			get {
				const string __id = "NUM_DAY_ZERO.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_MONTHS_SHORT</summary>
		[Register ("NUM_MONTHS_SHORT")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumMonthsShort {
			// As with NUM_DAYS_SHORT, the plural-S key leads the NUM_MONTH_ group because 'S'
			// sorts before '_'.
			get {
				const string __id = "NUM_MONTHS_SHORT.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_MONTH_FEW</summary>
		[Register ("NUM_MONTH_FEW")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumMonthFew {
			// The month group mirrors the day group's six suffixes. A key added on the Java side
			// needs a new property like this one, with both the Register name and the id's field
			// name set.
			get {
				const string __id = "NUM_MONTH_FEW.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_MONTH_MANY</summary>
		[Register ("NUM_MONTH_MANY")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumMonthMany {
			get {
				const string __id = "NUM_MONTH_MANY.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_MONTH_ONE</summary>
		[Register ("NUM_MONTH_ONE")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumMonthOne {
			// Only the text before the dot changes between these getters. The signature after it
			// stays the same for every constant of this enum.
			get {
				const string __id = "NUM_MONTH_ONE.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_MONTH_OTHER</summary>
		[Register ("NUM_MONTH_OTHER")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumMonthOther {
			// A Java enum constant cannot be reassigned, so a wrapper held across calls keeps
			// pointing at the same constant until that wrapper is disposed.
			get {
				const string __id = "NUM_MONTH_OTHER.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_MONTH_TWO</summary>
		[Register ("NUM_MONTH_TWO")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumMonthTwo {
			get {
				const string __id = "NUM_MONTH_TWO.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_MONTH_ZERO</summary>
		[Register ("NUM_MONTH_ZERO")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumMonthZero {
			get {
				const string __id = "NUM_MONTH_ZERO.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_WEEKS_SHORT</summary>
		[Register ("NUM_WEEKS_SHORT")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumWeeksShort {
			// NUM_WEEKS_SHORT heads the week group for the same ASCII reason as the day and month
			// short keys.
			get {
				const string __id = "NUM_WEEKS_SHORT.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_WEEK_FEW</summary>
		[Register ("NUM_WEEK_FEW")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumWeekFew {
			// An exception from GetObjectValue propagates out of the getter unchanged. Nothing
			// here catches it or falls back to a default constant.
			get {
				const string __id = "NUM_WEEK_FEW.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_WEEK_MANY</summary>
		[Register ("NUM_WEEK_MANY")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumWeekMany {
			get {
				const string __id = "NUM_WEEK_MANY.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_WEEK_ONE</summary>
		[Register ("NUM_WEEK_ONE")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumWeekOne {
			get {
				const string __id = "NUM_WEEK_ONE.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_WEEK_OTHER</summary>
		[Register ("NUM_WEEK_OTHER")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumWeekOther {
			get {
				const string __id = "NUM_WEEK_OTHER.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_WEEK_TWO</summary>
		[Register ("NUM_WEEK_TWO")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumWeekTwo {
			get {
				const string __id = "NUM_WEEK_TWO.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_WEEK_ZERO</summary>
		[Register ("NUM_WEEK_ZERO")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumWeekZero {
			get {
				const string __id = "NUM_WEEK_ZERO.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_YEARS_SHORT</summary>
		[Register ("NUM_YEARS_SHORT")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumYearsShort {
			// The year group uses the same layout as the week group: one plural-S short key first,
			// then the six NUM_YEAR_ suffixed keys.
			get {
				const string __id = "NUM_YEARS_SHORT.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_YEAR_FEW</summary>
		[Register ("NUM_YEAR_FEW")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumYearFew {
			get {
				const string __id = "NUM_YEAR_FEW.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_YEAR_MANY</summary>
		[Register ("NUM_YEAR_MANY")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumYearMany {
			get {
				const string __id = "NUM_YEAR_MANY.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_YEAR_ONE</summary>
		[Register ("NUM_YEAR_ONE")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumYearOne {
			get {
				const string __id = "NUM_YEAR_ONE.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_YEAR_OTHER</summary>
		[Register ("NUM_YEAR_OTHER")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumYearOther {
			get {
				const string __id = "NUM_YEAR_OTHER.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_YEAR_TWO</summary>
		[Register ("NUM_YEAR_TWO")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumYearTwo {
			get {
				const string __id = "NUM_YEAR_TWO.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for NUM_YEAR_ZERO</summary>
		[Register ("NUM_YEAR_ZERO")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey NumYearZero {
			get {
				const string __id = "NUM_YEAR_ZERO.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for PERCENT</summary>
		[Register ("PERCENT")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Percent {
			// PERCENT sorts between NUM_YEAR_ZERO and WEEK, so the list is one flat ASCII sequence
			// rather than grouped by meaning.
			get {
				const string __id = "PERCENT.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for WEEK</summary>
		[Register ("WEEK")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Week {
			// WEEK, WEEKLY and WEEK_SHORT appear in that order because a letter sorts below the
			// underscore, just as with ANNUALLY and ANNUAL_SHORT.
			get {
				const string __id = "WEEK.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for WEEKLY</summary>
		[Register ("WEEKLY")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Weekly {
			// ToString() on the wrapper forwards to Java's toString(). For an enum that returns
			// the name WEEKLY only if the Java enum does not override it, so Name() is the
			// dependable input for ValueOf.
			get {
				const string __id = "WEEKLY.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for WEEK_SHORT</summary>
		[Register ("WEEK_SHORT")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey WeekShort {
			get {
				const string __id = "WEEK_SHORT.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for YEAR</summary>
		[Register ("YEAR")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Year {
			// YEAR, YEARLY and YEAR_SHORT close the list. A new property whose Java name sorts
			// later would go below them to keep the ASCII order.
			get {
				const string __id = "YEAR.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for YEARLY</summary>
		[Register ("YEARLY")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey Yearly {
			get {
				const string __id = "YEARLY.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for YEAR_SHORT</summary>
		[Register ("YEAR_SHORT")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey YearShort {
			get {
				const string __id = "YEAR_SHORT.Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The new modifier hides Java.Lang.Enum's own _members, so every lookup in this class
		/// resolves against the VariableLocalizationKey Java class. The typeof argument ties the
		/// table to this managed type.
		/// </summary>
		static new readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey", typeof (VariableLocalizationKey));
		/// <summary>
		/// Returns the raw JNI class handle from the same table, for code that needs the jclass
		/// directly.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared member table to the Java.Interop base class, which uses it when it
		/// needs this type's JNI members.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this exact class to the Java.Lang.Object base,
		/// which compares them with the runtime type when deciding how to invoke Java methods.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The handle comes from JNI, and transfer states whether the new wrapper takes ownership
		/// of it. Internal access keeps user code from wrapping arbitrary handles as enum
		/// constants.
		/// </summary>
		internal VariableLocalizationKey (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}


		/// <summary>Java method `valueOf`.</summary>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey? ValueOf (string? a0)
		{
			// The argument must be the Java constant name, for example "NUM_WEEK_TWO", not
			// NumWeekTwo. The local string reference created here is deleted in the finally block
			// even when Java's valueOf throws for an unknown name.
			IntPtr native_a0 = JNIEnv.NewString (a0);
			try {
				// stackalloc keeps the single JNI argument on the stack, which is why the method
				// is marked unsafe.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_a0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;", __args);
				// GetObject takes over the result's local reference, so only the argument string
				// needs explicit deletion.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_a0);
			}
		}


		/// <summary>Java method `values`.</summary>
		[Register ("values", "()[Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey?[]? Values ()
		{
			const string __id = "values.()[Lcom/revenuecat/purchases/paywalls/components/common/VariableLocalizationKey;";
			// Java's values() builds a fresh array in declaration order on every call, and that
			// order may differ from the property order in this file.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray copies the Java array into a managed one, using the element type to wrap
			// each entry, and releases the Java array's local reference.
			return (global::Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey));
		}
	}
}
