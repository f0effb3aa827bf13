/*
 * Visibility choice: Auto, the zero default, or AlwaysVisible.
 */
namespace Vector.Common.Forms
{
	public enum DateTimeFieldVisibilityMode
	{
		Auto,
		AlwaysVisible
	};
}
