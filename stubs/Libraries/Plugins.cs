// Stand-ins for the Xamarin plugins the game calls: Plugin.CurrentActivity (AndroidActivity.OnCreate hands
// it the activity) and Plugin.Permissions (DHHouse.SetupMicDevice asks for the microphone, which this
// device grants).
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Plugin.Permissions.Abstractions;

namespace Plugin.CurrentActivity
{
	public static class CrossCurrentActivity
	{
		public static CurrentActivityImplementation Current { get; } = new CurrentActivityImplementation();
	}

	public class CurrentActivityImplementation
	{
		// The plugin keeps the activity for other plugins to read; none here reads it.
		public void Init(Activity activity, Bundle bundle)
		{
		}
	}
}

namespace Plugin.Permissions.Abstractions
{
	public enum Permission
	{
		Microphone,
	}

	public enum PermissionStatus
	{
		Denied,
		Granted,
		Unknown,
	}
}

namespace Plugin.Permissions
{
	public abstract class BasePermission
	{
		protected BasePermission(Permission permission)
		{
			Permission = permission;
		}

		internal Permission Permission { get; }
	}

	public class MicrophonePermission : BasePermission
	{
		public MicrophonePermission() : base(Permission.Microphone)
		{
		}
	}

	public static class CrossPermissions
	{
		public static PermissionsImplementation Current { get; } = new PermissionsImplementation();
	}

	public class PermissionsImplementation
	{
		public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new()
		{
			return Task.FromResult(StatusOf(new T().Permission));
		}

		// Granted permissions are not asked again; a denied one stays denied (nobody answers a prompt here).
		public Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new()
		{
			return Task.FromResult(StatusOf(new T().Permission));
		}

		public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
		{
			return Task.FromResult(StatusOf(permission) != PermissionStatus.Granted);
		}

		// The device grants the microphone (it records silence).
		private static PermissionStatus StatusOf(Permission permission)
		{
			return permission == Permission.Microphone ? PermissionStatus.Granted : PermissionStatus.Denied;
		}
	}
}
