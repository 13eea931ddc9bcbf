/*
 * Joy_CN adds and overrides nothing, so it behaves as Joy_GP.
 */
namespace GARVEMEX_JOY
{
	internal class Joy_CN : Joy_GP
	{
	}
}
