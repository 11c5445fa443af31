namespace Nature.Client.ExamClient {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRandomPractice", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class CreateRandomPracticeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=1)]
        public string Password;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=2)]
        public int courseID;
        
        public CreateRandomPracticeRequest() {
        }
        
        public CreateRandomPracticeRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string Password, int courseID) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.Password = Password;
            this.courseID = courseID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadPraticeProblems", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class LoadPraticeProblemsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=1)]
        public string Password;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=2)]
        public int practiceID;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=3)]
        public int[] problemIDs;
        
        public LoadPraticeProblemsRequest() {
        }
        
        public LoadPraticeProblemsRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string Password, int practiceID, int[] problemIDs) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.Password = Password;
            this.practiceID = practiceID;
            this.problemIDs = problemIDs;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SavePracticeAnswer", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class SavePracticeAnswerRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=1)]
        public string Password;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=2)]
        public int practiceID;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=3)]
        public string answers;
        
        public SavePracticeAnswerRequest() {
        }
        
        public SavePracticeAnswerRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string Password, int practiceID, string answers) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.Password = Password;
            this.practiceID = practiceID;
            this.answers = answers;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CourseSign", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class CourseSignRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=1)]
        public string Password;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=2)]
        public int courseID;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=3)]
        public int status;
        
        public CourseSignRequest() {
        }
        
        public CourseSignRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string Password, int courseID, int status) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.Password = Password;
            this.courseID = courseID;
            this.status = status;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateContentPractice", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class CreateContentPracticeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=1)]
        public string Password;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=2)]
        public int contentID;
        
        public CreateContentPracticeRequest() {
        }
        
        public CreateContentPracticeRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string Password, int contentID) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.Password = Password;
            this.contentID = contentID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDefaultCoursePaperDesign", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class GetDefaultCoursePaperDesignRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=2)]
        public int courseID;
        
        public GetDefaultCoursePaperDesignRequest() {
        }
        
        public GetDefaultCoursePaperDesignRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string password, int courseID) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.password = password;
            this.courseID = courseID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateSimulationPractice", WrapperNamespace="ObraVioExamClient", IsWrapped=true)]
    public class CreateSimulationPracticeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="ObraVioExamClient")]
        public ServiceSoapHeader ServiceSoapHeader;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=1)]
        public string Password;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=2)]
        public string contentIDs;
        
        [System.ServiceModel.MessageBodyMember(Namespace="ObraVioExamClient", Order=3)]
        public string configParams;
        
        public CreateSimulationPracticeRequest() {
        }
        
        public CreateSimulationPracticeRequest(ServiceSoapHeader ServiceSoapHeader, string userName, string Password, string contentIDs, string configParams) {
            this.ServiceSoapHeader = ServiceSoapHeader;
            this.userName = userName;
            this.Password = Password;
            this.contentIDs = contentIDs;
            this.configParams = configParams;
        }
    }
}
