/*
 * Carries a login security question, its answer text and its identifier as a serializable object
 * with no behaviour.
 */
using CysaNor.Entity;

namespace CysaNor.DTO
{
    [System.Serializable]
    public class UserQuestionLoginDTO
    {
        public UserQuestionLoginDTO()
        { }

        public virtual int IdUserQuestionLogin { get; set; }
        public virtual string Question { get; set; }
        public virtual string StrAwnser { get; set; }
    }
}
