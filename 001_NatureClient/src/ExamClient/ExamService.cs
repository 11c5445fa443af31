using Nature.Client.ExamClient;
using Nature.Common;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace Nature.Client.ExamClient
{
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "ValidateStudent", WrapperNamespace = "ObraVioExamClient", IsWrapped = true)]
    public class ValidateStudentRequest
    {
        [MessageHeader(Namespace = "ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 0)]
        public string pUserName;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 1)]
        public string pPwd;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 2)]
        public string pIP;

        public ValidateStudentRequest()
        {
        }

        public ValidateStudentRequest(ServiceSoapHeader ServiceSoapHeader, string pUserName, string pPwd, string pIP)
        {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.pUserName = pUserName;
            this.pPwd = pPwd;
            this.pIP = pIP;
        }
    }
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "EditStudentPwd", WrapperNamespace = "ObraVioExamClient", IsWrapped = true)]
    public class EditStudentPwdRequest
    {
        [MessageHeader(Namespace = "ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 0)]
        public string userName;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 1)]
        public string userOldPwd;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 2)]
        public string pUserNewPwd;

        public EditStudentPwdRequest()
        {
        }

        public EditStudentPwdRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string userOldPwd, string pUserNewPwd)
        {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.userOldPwd = userOldPwd;
            this.pUserNewPwd = pUserNewPwd;
        }
    }
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "CheckExamManagerPassword", WrapperNamespace = "ObraVioExamClient", IsWrapped = true)]
    public class CheckExamManagerPasswordRequest
    {
        [MessageHeader(Namespace = "ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 0)]
        public string userName;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 1)]
        public string userPwd;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 2)]
        public int arrangeID;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 3)]
        public string teacherName;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 4)]
        public string password;

        public CheckExamManagerPasswordRequest()
        {
        }

        public CheckExamManagerPasswordRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string userPwd, int arrangeID, string teacherName, string password)
        {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.userPwd = userPwd;
            this.arrangeID = arrangeID;
            this.teacherName = teacherName;
            this.password = password;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "ValidateAdminTeacherPwd", WrapperNamespace = "ObraVioExamClient", IsWrapped = true)]
    public class ValidateAdminTeacherPwdRequest
    {
        [MessageHeader(Namespace = "ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 0)]
        public int arrangeID;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 1)]
        public string pAdminUserName;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 2)]
        public string pAdminPwd;

        public ValidateAdminTeacherPwdRequest()
        {
        }

        public ValidateAdminTeacherPwdRequest(ServiceSoapHeader ServiceSoapHeader, int arrangeID, string pAdminUserName, string pAdminPwd)
        {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.arrangeID = arrangeID;
            this.pAdminUserName = pAdminUserName;
            this.pAdminPwd = pAdminPwd;
        }
    }

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetPaperLists", WrapperNamespace = "ObraVioExamClient", IsWrapped = true)]
    public class GetPaperListsRequest
    {
        [MessageHeader(Namespace = "ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 0)]
        public string userName;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 1)]
        public string password;

        public GetPaperListsRequest()
        {
        }

        public GetPaperListsRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password)
        {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
        }
    }

    // CODEGEN: Generating message contract since the wrapper namespace (ObraVioExamClient) of message EnterTestArrange does not match the default value ()
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "EnterTestArrange", WrapperNamespace = "ObraVioExamClient", IsWrapped = true)]
    public class EnterTestArrangeRequest
    {
        [MessageHeader(Namespace = "ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 0)]
        public string userName;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 1)]
        public string password;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 2)]
        public int arrangeID;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 3)]
        public string position;

        [MessageBodyMember(Namespace = "ObraVioExamClient", Order = 4)]
        public string clientVer;

        public EnterTestArrangeRequest()
        {
        }

        public EnterTestArrangeRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int arrangeID, string position, string clientVer)
        {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.arrangeID = arrangeID;
            this.position = position;
            this.clientVer = clientVer;
        }
    }
}
