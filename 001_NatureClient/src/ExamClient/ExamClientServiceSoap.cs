namespace Nature.Client.ExamClient {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="ObraVioExamClient", ConfigurationName="ExamClient.ExamClientServiceSoap")]
    public interface ExamClientServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/HelloWorld", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string HelloWorld();
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/ValidateStudent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.ValidateStudentResponse ValidateStudent(Nature.Client.ExamClient.ValidateStudentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CheckNewClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.CheckNewClientResponse CheckNewClient(Nature.Client.ExamClient.CheckNewClientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/EditStudentPwd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.EditStudentPwdResponse EditStudentPwd(Nature.Client.ExamClient.EditStudentPwdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CheckExamManagerPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.CheckExamManagerPasswordResponse CheckExamManagerPassword(Nature.Client.ExamClient.CheckExamManagerPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/ValidateAdminTeacherPwd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.ValidateAdminTeacherPwdResponse ValidateAdminTeacherPwd(Nature.Client.ExamClient.ValidateAdminTeacherPwdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/GetPaperLists", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.GetPaperListsResponse GetPaperLists(Nature.Client.ExamClient.GetPaperListsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/EnterTestArrange", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.EnterTestArrangeResponse EnterTestArrange(Nature.Client.ExamClient.EnterTestArrangeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/GetCurTestPaperProblems", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.GetCurTestPaperProblemsResponse GetCurTestPaperProblems(Nature.Client.ExamClient.GetCurTestPaperProblemsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/GetStudentPaperProblems", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.GetStudentPaperProblemsResponse GetStudentPaperProblems(Nature.Client.ExamClient.GetStudentPaperProblemsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CreateAnswerSheet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.CreateAnswerSheetResponse CreateAnswerSheet(Nature.Client.ExamClient.CreateAnswerSheetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/GetExamAnswersheet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.GetExamAnswersheetResponse GetExamAnswersheet(Nature.Client.ExamClient.GetExamAnswersheetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/SaveAnswer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.SaveAnswerResponse SaveAnswer(Nature.Client.ExamClient.SaveAnswerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/SaveAnswer2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.SaveAnswer2Response SaveAnswer2(Nature.Client.ExamClient.SaveAnswer2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/SaveExamAnswers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.SaveExamAnswersResponse SaveExamAnswers(Nature.Client.ExamClient.SaveExamAnswersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CommitPaper", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.CommitPaperResponse CommitPaper(Nature.Client.ExamClient.CommitPaperRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CommitExam", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.CommitExamResponse CommitExam(Nature.Client.ExamClient.CommitExamRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CommitPractice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CommitPractice(string userName, string Password, int practiceID, string scoreList);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CommitExam2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CommitExam2(string userName, string Password, int paperID, int arrangeID, int commitType, string scoreList);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/GetExamMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetExamMessage(string userName, string password, int arrangeID, string ip);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/SaveStudentEnterExamTime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.SaveStudentEnterExamTimeResponse SaveStudentEnterExamTime(Nature.Client.ExamClient.SaveStudentEnterExamTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/SaveCurStudentProcess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.SaveCurStudentProcessResponse SaveCurStudentProcess(Nature.Client.ExamClient.SaveCurStudentProcessRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/GetPartionIDAndName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.GetPartionIDAndNameResponse GetPartionIDAndName(Nature.Client.ExamClient.GetPartionIDAndNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/InitTest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.InitTestResponse InitTest(Nature.Client.ExamClient.InitTestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/LoadBook", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.LoadBookResponse LoadBook(Nature.Client.ExamClient.LoadBookRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CreateContentPractice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.CreateContentPracticeResponse CreateContentPractice(Nature.Client.ExamClient.CreateContentPracticeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CreateRandomPractice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.CreateRandomPracticeResponse CreateRandomPractice(Nature.Client.ExamClient.CreateRandomPracticeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/GetDefaultCoursePaperDesign", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.GetDefaultCoursePaperDesignResponse GetDefaultCoursePaperDesign(Nature.Client.ExamClient.GetDefaultCoursePaperDesignRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CreateSimulationPractice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.CreateSimulationPracticeResponse CreateSimulationPractice(Nature.Client.ExamClient.CreateSimulationPracticeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/LoadPraticeProblems", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.LoadPraticeProblemsResponse LoadPraticeProblems(Nature.Client.ExamClient.LoadPraticeProblemsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/SavePracticeAnswer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.SavePracticeAnswerResponse SavePracticeAnswer(Nature.Client.ExamClient.SavePracticeAnswerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ObraVioExamClient/CourseSign", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Nature.Client.ExamClient.CourseSignResponse CourseSign(Nature.Client.ExamClient.CourseSignRequest request);
    }
}
