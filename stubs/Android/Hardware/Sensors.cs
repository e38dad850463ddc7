// Stand-in for Mono.Android's android.hardware sensors (Android.Hardware): the device's one accelerometer.
// Its reading (m/s² along the device's axes, as Android reports it: lying flat it reads 0, 0, 9.81) is set by
// the device (its `tilt` command) and delivered on the main thread to the listeners registered for it, and
// to a listener as it registers.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Hardware
{
	[Register("android/hardware/SensorManager", DoNotGenerateAcw = true)]
	public class SensorManager : Java.Lang.Object
	{
		public const float GravityEarth = 9.80665f;

		static readonly Sensor accelerometer = new Sensor(SensorType.Accelerometer);
		static readonly List<ISensorEventListener> listeners = new List<ISensorEventListener>();
		static float[] reading = { 0, 0, GravityEarth };

		public virtual Sensor GetDefaultSensor(SensorType type) => type == SensorType.Accelerometer ? accelerometer : null;

		public virtual bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rateUs)
		{
			if (sensor != accelerometer)
				return false;
			if (!listeners.Contains(listener))
				listeners.Add(listener);
			Deliver(listener);
			return true;
		}

		public virtual void UnregisterListener(ISensorEventListener listener) => listeners.Remove(listener);

		// The device is held so that the accelerometer reads x, y, z.
		public static void Tilt(float x, float y, float z)
		{
			reading = new[] { x, y, z };
			foreach (ISensorEventListener listener in listeners.ToArray())
				Deliver(listener);
		}

		static void Deliver(ISensorEventListener listener)
		{
			var e = new SensorEvent(accelerometer, reading);
			Stubs.MainThread.Post(() => { if (listeners.Contains(listener)) listener.OnSensorChanged(e); });
		}
	}

	[Register("android/hardware/Sensor", DoNotGenerateAcw = true)]
	public sealed class Sensor : Java.Lang.Object
	{
		internal Sensor(SensorType type) { Type = type; }

		public SensorType Type { get; }
	}

	[Register("android/hardware/SensorEvent", DoNotGenerateAcw = true)]
	public class SensorEvent : Java.Lang.Object
	{
		internal SensorEvent(Sensor sensor, float[] values)
		{
			Sensor = sensor;
			Values = Array.AsReadOnly((float[])values.Clone());
		}

		public Sensor Sensor { get; }
		public IList<float> Values { get; }
	}

	public interface ISensorEventListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy);
		void OnSensorChanged(SensorEvent e);
	}

	public enum SensorType { Accelerometer = 1 }
	public enum SensorDelay { Game = 1 }
	public enum SensorStatus { AccuracyHigh = 3 }
}
