/*
 * Edits the Message part of a job flow template held in an XmlDocument, according to whether mail
 * sending was enabled. When it is enabled, Write checks the subject and comment lengths and fills
 * the Subject, Comment and SMTP Address nodes. When it is disabled, Write switches the catch-all
 * exception handler to AbortProcess and removes the Message node, together with the Assign and
 * Workspace nodes that copy the FTP and Invoke result strings. Subject and Comment are set through
 * properties between construction and Write. Nodes are located with JFScliptOperator.GetNode using
 * jt-prefixed XPaths.
 */
using System;
using System.Xml;

namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// ジョブフローのMessageノードへの操作を行います。
  /// </summary>
  internal class Message {

    /// <summary>
    /// XPath of the Message node, used when that node is removed.
    /// </summary>
    private const string MESSAGE_XPATH
      = "//jt:ProcessRequest/jt:DocumentProcess/jt:Message";
    private const string ASSIGN_XPATH
      = "//jt:ProcessRequest/jt:DocumentProcess/jt:Assign";
    private const string WORKSPACE_XPATH
      = "//jt:ProcessRequest/jt:DocumentProcess/jt:Workspace";
    /// <summary>
    /// Used only as an existence test: the FTP result nodes are removed only when the template
    /// contains a Distribute node.
    /// </summary>
    private const string DISTRIBUTE_XPATH
      = "//jt:ProcessRequest/jt:DocumentProcess/jt:Distribute";

    /// <summary>
    /// 件名
    /// </summary>
    internal string Subject {
      get { return this.subject; }
      set { this.subject = value; }
    }

    /// <summary>
    /// コメント
    /// </summary>
    internal string Comment {
      get { return this.comment; }
      set { this.comment = value; }
    }

    /// <summary>
    /// メール送信時の、送信先アドレス
    /// </summary>
    internal string Address {
      get { return this.address; }
      set { this.address = value; }
    }

    // 検証に必要な値
    private const int MAX_SUBJECT_LENGTH = 50;
    /// <summary>
    /// Limits checked by validate before anything is written. A subject of 50 characters passes;
    /// one of 51 throws.
    /// </summary>
    private const int MAX_COMMENT_LENGTH = 100;

    /// <summary>
    /// If the caller never sets Subject or Comment, the text "error" is written. Its five
    /// characters pass both length checks.
    /// </summary>
    private string subject = "error"; /// <see cref="Subject"/>;
    private string comment = "error"; /// <see cref="Comment"/>;
    private string address;           /// <see cref="Address"/>;

    /// <summary>
    /// メール送信を行うかどうか
    /// </summary>
    private readonly Boolean enableSendMessage;


    /// <summary>
    /// コンストラクタ。 必須項目を設定できます。
    /// </summary>
    /// <param name="address">メールアドレス</param>
    /// <param name="enableSendMessage">メール送信を行うかどうか</param>
    internal Message(string address, bool enableSendMessage) {
      this.address = address;
      // Fixed at construction. In Write it decides whether nodes are filled or removed, and it
      // cannot be changed later.
      this.enableSendMessage = enableSendMessage;
    }

    /// <summary>
    /// ジョブフロー中のMessageを設定します。
    /// </summary>
    /// <param name="document">conf.tpのデータを持ったXmlDocument</param>
    internal void Write(XmlDocument document) {
      // Validation comes before all writes, so a subject or comment that is too long throws before
      // the document is altered.
      if(this.enableSendMessage) {
        this.validate();
        this.WriteSubject(document);
        this.WriteComment(document);
        this.WriteAddress(document);
      } else {
        // メール送信OFFの場合、ジョブフロー中のメッセージメールを送信する
        // 処理を削除する
        this.DeleteMessageNode(document);
        this.DeleteAssignNode(document);
      }
    }

    /// <summary>
    /// 件名をセットします。
    /// </summary>
    /// <param name="document">conf.tpから読み出したXmlDocumentオブジェクト</param>
    internal void WriteSubject(XmlDocument document) {
      XmlNode subjectNode = JFScliptOperator.GetNode(document,
        "//jt:ProcessRequest/jt:DocumentProcess/jt:Message/jt:Subject"
      );

      subjectNode.InnerText = this.subject;
    }

    /// <summary>
    /// コメントをセットします。
    /// </summary>
    /// <param name="document">conf.tpから読み出したXmlDocumentオブジェクト</param>
    internal void WriteComment(XmlDocument document) {
      XmlNode commentNode = JFScliptOperator.GetNode(document,
        "//jt:ProcessRequest/jt:DocumentProcess/jt:Message/jt:Comment"
      );

      commentNode.InnerText = this.comment;
    }

    /// <summary>
    /// アドレスをセットします
    /// </summary>
    /// <param name="document">対象となるxml</param>
    internal void WriteAddress(XmlDocument document) {
      XmlNode addressNode = JFScliptOperator.GetNode(document,
        "//jt:ProcessRequest/jt:DocumentProcess/jt:Message/jt:Smtp/jt:Address"
      );

      addressNode.InnerText = this.address;
    }

    /// <summary>
    /// MessageNodeを削除します
    /// </summary>
    /// <param name="document">対象となるxml</param>
    internal void DeleteMessageNode(XmlDocument document) {
      this.changeAbortProcess(document);

      XmlNode messageNode = JFScliptOperator.GetNode(document, MESSAGE_XPATH);

      // Removing through ParentNode detaches the node wherever it sits. The lookup result is used
      // without a null check, so the template must contain this node.
      messageNode.ParentNode.RemoveChild(messageNode);
    }

    /// <summary>
    /// AbortProcessを変更します
    /// </summary>
    /// <param name="document">対象となるxml</param>
    internal void changeAbortProcess(XmlDocument document) {
      XmlNode throwNode = JFScliptOperator.GetNode(document,
        "//jt:ProcessRequest/jt:Setup/jt:ExceptionHandler/jt:CatchAll");

      // The attribute is looked up by its qualified name and cast directly, so the template's
      // CatchAll element must carry jt:action.
      XmlAttribute attribute = (XmlAttribute)throwNode.Attributes.GetNamedItem("jt:action");
      attribute.Value = "AbortProcess";
    }

    /// <summary>
    /// AssignNodeを削除します
    /// </summary>
    /// <param name="document">対象となるxml</param>
    internal void DeleteAssignNode(XmlDocument document) {
      // Templates without a Distribute node skip the FTP result cleanup, while the Invoke result
      // nodes are removed in every case.
      if(JFScliptOperator.GetNode(document, DISTRIBUTE_XPATH) !=
        null) {
        this.DeleteFtpResultStringAssignNode(document);
      }

      this.DeleteInvokeResultStringAssignNode(document);
    }

    /// <summary>
    /// Ftp応答ストリングを参照するAssignNodeを削除します
    /// </summary>
    /// <param name="document">対象となるxml</param>
    internal void DeleteFtpResultStringAssignNode(XmlDocument document) {
      XmlNode toWorkSpaceAssignNode = JFScliptOperator.GetNode(document,
        "//jt:ProcessRequest/jt:DocumentProcess/jt:Assign" +
        "[@jt:name='FtpStringToWorkspace']");
      // The three FTP result nodes are removed as a set: the Assign into the FtpResultString
      // workspace, the workspace itself, and the Assign that copies the string into the comment.
      toWorkSpaceAssignNode.ParentNode.RemoveChild(
        toWorkSpaceAssignNode);

      XmlNode workSpace = JFScliptOperator.GetNode(document,
        "//jt:ProcessRequest/jt:DocumentProcess/jt:Workspace" +
        "[@jt:name='FtpResultString']");
      workSpace.ParentNode.RemoveChild(workSpace);

      XmlNode toCommentAssignNode = JFScliptOperator.GetNode(document,
        "//jt:ProcessRequest/jt:DocumentProcess/jt:Assign" +
        "[@jt:name='FtpStringToComment']");
      toCommentAssignNode.ParentNode.RemoveChild(toCommentAssignNode);
    }

    /// <summary>
    /// Invoke応答ストリングを参照するAssignNodeを削除します
    /// </summary>
    /// <param name="document">対象となるxml</param>
    internal void DeleteInvokeResultStringAssignNode(XmlDocument document) {
      XmlNode toWorkSpaceAssignNode = JFScliptOperator.GetNode(document,
        "//jt:ProcessRequest/jt:DocumentProcess/jt:Assign" +
        "[@jt:name='InvokeStringToWorkspace']");
      // Same three-step removal as for FTP, here for the InvokeResultString workspace and its two
      // Assign nodes.
      toWorkSpaceAssignNode.ParentNode.RemoveChild(
        toWorkSpaceAssignNode);

      XmlNode workSpace = JFScliptOperator.GetNode(document,
        "//jt:ProcessRequest/jt:DocumentProcess/jt:Workspace" +
        "[@jt:name='InvokeResultString']");
      workSpace.ParentNode.RemoveChild(workSpace);

      XmlNode toCommentAssignNode = JFScliptOperator.GetNode(document,
        "//jt:ProcessRequest/jt:DocumentProcess/jt:Assign" +
        "[@jt:name='InvokeStringToComment']");
      toCommentAssignNode.ParentNode.RemoveChild(toCommentAssignNode);
    }

    /// <summary>
    /// 自分自身の値が正当であるかどうかを検査します。
    /// </summary>
    private void validate() {
      if(this.ValidateSubject() == false) {
        throw new InvalidParameterException(
          ErrorCode.InvalidSubjectLength
        );
      }

      if(this.ValidateComment() == false) {
        throw new InvalidParameterException(
          ErrorCode.InvalidCommentLength
        );
      }
    }

    /// <summary>
    /// 件名を検査します。
    /// </summary>
    /// <returns>件名の長さが上限以内であればtrue</returns>
    internal bool ValidateSubject() {
      // Length counts UTF-16 code units, so a character outside the basic plane counts as two
      // toward the limit.
      if(this.subject.Length <= Message.MAX_SUBJECT_LENGTH) {
        return true;
      } else {
        return false;
      }
    }

    /// <summary>
    /// コメントを検査します。
    /// </summary>
    /// <returns>コメントの長さが上限以内であればtrue</returns>
    internal bool ValidateComment() {
      if(this.comment.Length <= Message.MAX_COMMENT_LENGTH) {
        return true;
      } else {
        return false;
      }
    }
  }
}
