/*
 * Log_CN adds and overrides nothing, so it sends logs as Log_GP.
 */
namespace GARVEMEX_LOG
{
	internal class Log_CN : Log_GP
	{
	}
}
