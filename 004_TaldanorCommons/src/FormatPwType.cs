/*
 * Two hash choices, SHA1 and MD5, for formatting passwords.
 */
namespace Taldanor.Commons{
    public enum FormatPwType{
        SHA1,
        MD5
    }
}
