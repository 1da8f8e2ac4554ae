// Stand-in for the host program: its common exception and error codes.
using System;

namespace Pritatro.Common.CustomException
{
    public enum CommonErrorCode
    {
        InvalidArgument,
        FlashcodeLengthError,
        ModelTieringInvalidFlashCode
    }

    public static class ModelTieringErrorCode
    {
        public const CommonErrorCode InvalidFlashCode = CommonErrorCode.ModelTieringInvalidFlashCode;
    }

    public class CommonException : Exception
    {
        public CommonException(CommonErrorCode errorCode)
            : base(errorCode.ToString())
        {
            ErrorCode = errorCode;
        }

        public CommonErrorCode ErrorCode { get; private set; }
    }
}
