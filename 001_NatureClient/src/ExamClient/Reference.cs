namespace Nature.Client.ExamClient {
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStudentPaperProblems", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class GetStudentPaperProblemsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public int arrangeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public string password;
        
        public GetStudentPaperProblemsRequest() {
        }
        
        public GetStudentPaperProblemsRequest(ServiceSoapHeader ServiceSoapHeader, int arrangeID, string userName, string password) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.arrangeID = arrangeID;
            this.userName = userName;
            this.password = password;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAnswerSheet", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class CreateAnswerSheetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public int paperID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=3)]
        public string answerSheet;
        
        public CreateAnswerSheetRequest() {
        }
        
        public CreateAnswerSheetRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int paperID, string answerSheet) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.paperID = paperID;
            this.answerSheet = answerSheet;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetExamAnswersheet", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class GetExamAnswersheetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public int paperID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=3)]
        public int arrangeID;
        
        public GetExamAnswersheetRequest() {
        }
        
        public GetExamAnswersheetRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int paperID, int arrangeID) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.paperID = paperID;
            this.arrangeID = arrangeID;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAnswer", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class SaveAnswerRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public int paperID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=3)]
        public int arrangeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=4)]
        public int problemid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=5)]
        public string answer;
        
        public SaveAnswerRequest() {
        }
        
        public SaveAnswerRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int paperID, int arrangeID, int problemid, string answer) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.paperID = paperID;
            this.arrangeID = arrangeID;
            this.problemid = problemid;
            this.answer = answer;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAnswer2", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class SaveAnswer2Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public int paperID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=3)]
        public int arrangeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=4)]
        public int problemid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=5)]
        public string answer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=6)]
        public bool flag;
        
        public SaveAnswer2Request() {
        }
        
        public SaveAnswer2Request(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int paperID, int arrangeID, int problemid, string answer, bool flag) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.paperID = paperID;
            this.arrangeID = arrangeID;
            this.problemid = problemid;
            this.answer = answer;
            this.flag = flag;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveExamAnswers", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class SaveExamAnswersRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string Password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public int paperID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=3)]
        public int arrangeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=4)]
        public string jsAnswers;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=5)]
        public bool flag;
        
        public SaveExamAnswersRequest() {
        }
        
        public SaveExamAnswersRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string Password, int paperID, int arrangeID, string jsAnswers, bool flag) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.Password = Password;
            this.paperID = paperID;
            this.arrangeID = arrangeID;
            this.jsAnswers = jsAnswers;
            this.flag = flag;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CommitPaper", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class CommitPaperRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public int paperID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=3)]
        public int arrangeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=4)]
        public string scoreSheet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=5)]
        public int commitType;
        
        public CommitPaperRequest() {
        }
        
        public CommitPaperRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int paperID, int arrangeID, string scoreSheet, int commitType) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.paperID = paperID;
            this.arrangeID = arrangeID;
            this.scoreSheet = scoreSheet;
            this.commitType = commitType;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CommitExam", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class CommitExamRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public int paperID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=3)]
        public int arrangeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=4)]
        public int commitType;
        
        public CommitExamRequest() {
        }
        
        public CommitExamRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int paperID, int arrangeID, int commitType) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.paperID = paperID;
            this.arrangeID = arrangeID;
            this.commitType = commitType;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveStudentEnterExamTime", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class SaveStudentEnterExamTimeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public int pArrangeID;
        
        public SaveStudentEnterExamTimeRequest() {
        }
        
        public SaveStudentEnterExamTimeRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int pArrangeID) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.pArrangeID = pArrangeID;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveCurStudentProcess", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class SaveCurStudentProcessRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public int pArrangeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=3)]
        public string pProcessInfo;
        
        public SaveCurStudentProcessRequest() {
        }
        
        public SaveCurStudentProcessRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int pArrangeID, string pProcessInfo) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.pArrangeID = pArrangeID;
            this.pProcessInfo = pProcessInfo;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPartionIDAndName", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class GetPartionIDAndNameRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=2)]
        public int pProblemID;
        
        public GetPartionIDAndNameRequest() {
        }
        
        public GetPartionIDAndNameRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int pProblemID) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.pProblemID = pProblemID;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InitTest", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class InitTestRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=0)]
        public int paperID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ObraVioExamClient", Order=1)]
        public int testArrangeID;
        
        public InitTestRequest() {
        }
        
        public InitTestRequest(ServiceSoapHeader ServiceSoapHeader, int paperID, int testArrangeID) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.paperID = paperID;
            this.testArrangeID = testArrangeID;
        }
    }
}
