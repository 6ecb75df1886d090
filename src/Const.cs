/*
 * Numeric constants: zero and negative int results, and two unsigned play flags.
 */
namespace hssNET
{
	public class Const
	{
		public const int HSS_OK						=	0;
		public const int	HSS_ERR_OUTPUT_FORMAT		=	-1;
		public const int	HSS_ERR_ALLOCATED			=	-2;
		public const int	HSS_ERR_THREAD				=	-3;
		public const int	HSS_ERR_DRIVER				=	-4;
		public const int HSS_ERR_MEMORY				=	-10;
		public const int HSS_ERR_FILE_FORMAT		=	-100;
		public const int HSS_ERR_FILE_NOTFOUND		=	-200;
		public const int HSS_ERR_FILE_BAD			=	-300;
		public const int HSS_ERR_PLAY				=	-1000;
		public const int HSS_ERR_BUFFERLENGTH		=	-10000;

		/// <summary>
		/// Speaker's one-argument playSound and playMusic send HSS_PLAY_FREE; the two values are
		/// bits 28 and 29, so they never overlap.
		/// </summary>
		public const uint HSS_PLAY_FREE				=	268435456;
		public const uint HSS_PLAY_PAUSED			=	536870912;

	}

}
