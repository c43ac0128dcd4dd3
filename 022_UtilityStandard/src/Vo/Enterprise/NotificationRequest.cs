/*
 * A request type derived from AbstractBaseRequest that carries a module id, application,
 * attachment string, EmailVo and token id. Each is exposed through a DataMember property over a
 * private field.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>
    /// Under DataContract, DataContractSerializer writes only DataMember-marked members, so these
    /// properties are serialized and the backing fields are not.
    /// </summary>
    [DataContract]
    public class NotificationRequest : AbstractBaseRequest
    {
        private string moduleId;
        private string application;
        private string attechment;
        private EmailVo emailVo;
        private string tokenId;
        [DataMember]
        public string ModuleId
        {
            get { return moduleId; }
            set { moduleId = value; }
        }
        [DataMember]
        public string Application
        {
            get { return application; }
            set { application = value; }
        }
        [DataMember]
        public string Attechment
        {
            get { return attechment; }
            set { attechment = value; }
        }

        [DataMember]
        public EmailVo EmailVo
        {
            get { return emailVo; }
            set { emailVo = value; }
        }

        [DataMember]
        public string TokenId
        {
            get { return tokenId; }
            set { tokenId = value; }
        }
    }
}
