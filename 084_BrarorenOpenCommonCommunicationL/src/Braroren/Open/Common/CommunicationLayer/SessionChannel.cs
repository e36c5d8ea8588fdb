/*
 * Defines two Ice class types, one holding an authentication flag with login and password strings
 * and one holding a session id and a server time string, plus a helper for each that reads and
 * writes them as class values on the dynamic streaming API. Each class encodes its type id, then
 * one slice with its fields in declaration order, then the Ice::Object base part, and decodes in
 * the same order. Each keeps two write__/read__ pairs, one for the internal BasicStream and one
 * for Ice.OutputStream and InputStream. The field order must match across all four for a reader to
 * recover what a writer sent.
 */
namespace Braroren.Open.Common.CommunicationLayer
{
  namespace ContractsV2
  {
    /// <summary>
    /// Derives from Ice.ObjectImpl, so instances travel as class values that can be null and are
    /// written through writeObject rather than inline.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class AuthenticationCredentials : Ice.ObjectImpl
    {
      #region Constructors

      /// <summary>
      /// Leaves Authenticate false and both strings null until they are assigned.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public AuthenticationCredentials()
      {
      }

      /// <summary>
      /// Assigns the three members that write__ marshals, in the same order.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public AuthenticationCredentials(bool Authenticate, string Login, string Password) :
        base()
      {
        this.Authenticate = Authenticate;
        this.Login = Login;
        this.Password = Password;
      }

      #endregion

      #region Slice data members

      /// <summary>
      /// when false, no credentials are needed to log in
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public bool Authenticate;

      /// <summary>
      /// account login
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public string Login;

      /// <summary>
      /// Marshaled as an ordinary string straight after Login.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public string Password;

      #endregion

      #region Slice type-related members

      /// <summary>
      /// Ordinal sorted for the binary search in ice_isA; index 0 is this class's own id.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public static new readonly string[] ids__ = 
      {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AuthenticationCredentials",
        "::Ice::Object"
      };

      /// <summary>
      /// Example: this class's id is found at index 0 and "::Ice::Object" at index 1, both
      /// returning true; any other id returns false.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override bool ice_isA(string s)
      {
        return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override bool ice_isA(string s, Ice.Current current__)
      {
        return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
      }

      /// <summary>
      /// Returns the shared static array; callers must not change its contents.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override string[] ice_ids()
      {
        return ids__;
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override string[] ice_ids(Ice.Current current__)
      {
        return ids__;
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override string ice_id()
      {
        return ids__[0];
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override string ice_id(Ice.Current current__)
      {
        return ids__[0];
      }

      /// <summary>
      /// Static, so the helper and write__ can name the type without an instance.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public static new string ice_staticId()
      {
        return ids__[0];
      }

      #endregion

      #region Marshaling support

      /// <summary>
      /// Writes Authenticate, Login, Password in that order; read__ must use the same order, or
      /// every later field is misread.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override void write__(IceInternal.BasicStream os__)
      {
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        os__.writeBool(Authenticate);
        os__.writeString(Login);
        os__.writeString(Password);
        os__.endWriteSlice();
        base.write__(os__);
      }

      /// <summary>
      /// rid__ true means the type id has not yet been consumed; the base is then told to read its
      /// own type id.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override void read__(IceInternal.BasicStream is__, bool rid__)
      {
        if(rid__)
        {
          is__.readTypeId();
        }
        is__.startReadSlice();
        Authenticate = is__.readBool();
        Login = is__.readString();
        Password = is__.readString();
        is__.endReadSlice();
        base.read__(is__, true);
      }

      /// <summary>
      /// Same field order on the dynamic streaming API, so both encodings match.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override void write__(Ice.OutputStream outS__)
      {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        outS__.writeBool(Authenticate);
        outS__.writeString(Login);
        outS__.writeString(Password);
        outS__.endSlice();
        base.write__(outS__);
      }

      /// <summary>
      /// Reads the three fields in the order write__ produced them.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override void read__(Ice.InputStream inS__, bool rid__)
      {
        if(rid__)
        {
          inS__.readTypeId();
        }
        inS__.startSlice();
        Authenticate = inS__.readBool();
        Login = inS__.readString();
        Password = inS__.readString();
        inS__.endSlice();
        base.read__(inS__, true);
      }

      #endregion
    }

    /// <summary>
    /// Wraps AuthenticationCredentials for the dynamic streaming API, where a class value is
    /// patched in rather than returned directly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class AuthenticationCredentialsHelper
    {
      public static void write(Ice.OutputStream outS__, AuthenticationCredentials v__)
      {
        outS__.writeObject(v__);
      }
      
      /// <summary>
      /// Registers the patcher; value may not be set until the input stream has read its pending
      /// objects.
      /// </summary>
      public void read()
      {
        _in.readObject(_pp);
      }
      
      /// <summary>
      /// Casts whatever the patcher received; this is null if the stream carried a null reference
      /// or nothing has been patched yet.
      /// </summary>
      public AuthenticationCredentials value
      {
        get
        {
          return(AuthenticationCredentials)_pp.value;
        }
      }
      
      public
      AuthenticationCredentialsHelper(Ice.InputStream inS__)
      {
        _in = inS__;
        // The patcher checks the decoded instance against this type id.
        _pp = new IceInternal.ParamPatcher<AuthenticationCredentials>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AuthenticationCredentials");
      }
      
      private Ice.InputStream _in;
      private IceInternal.ParamPatcher<AuthenticationCredentials> _pp;
    }

    /// <summary>
    /// Same encoding scheme as AuthenticationCredentials, with two string members.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class SessionDetails : Ice.ObjectImpl
    {
      #region Constructors

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public SessionDetails()
      {
      }

      /// <summary>
      /// Assigns both members in the order they are marshaled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public SessionDetails(string SessionId, string ServerTime)
      {
        this.SessionId = SessionId;
        this.ServerTime = ServerTime;
      }

      #endregion

      #region Slice data members

      /// <summary>
      /// The session id.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public string SessionId;

      /// <summary>
      /// Kept as a plain string; this class neither parses nor checks its format.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public string ServerTime;

      #endregion

      #region Slice type-related members

      /// <summary>
      /// Sorted so that this class's id, at index 0, precedes "::Ice::Object" for the binary
      /// search.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public static new readonly string[] ids__ = 
      {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionDetails",
        "::Ice::Object"
      };

      /// <summary>
      /// Example: "::Ice::Object" matches at index 1, so a SessionDetails also reports itself as a
      /// plain Ice object.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override bool ice_isA(string s)
      {
        return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override bool ice_isA(string s, Ice.Current current__)
      {
        return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
      }

      /// <summary>
      /// Returns the shared static array; callers must not change its contents.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override string[] ice_ids()
      {
        return ids__;
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override string[] ice_ids(Ice.Current current__)
      {
        return ids__;
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override string ice_id()
      {
        return ids__[0];
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override string ice_id(Ice.Current current__)
      {
        return ids__[0];
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public static new string ice_staticId()
      {
        return ids__[0];
      }

      #endregion

      #region Marshaling support

      /// <summary>
      /// SessionId then ServerTime; read__ relies on this order.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override void write__(IceInternal.BasicStream os__)
      {
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        os__.writeString(SessionId);
        os__.writeString(ServerTime);
        os__.endWriteSlice();
        base.write__(os__);
      }

      /// <summary>
      /// Consumes the type id only when rid__ says it is still pending, then reads both strings in
      /// write order.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override void read__(IceInternal.BasicStream is__, bool rid__)
      {
        if(rid__)
        {
          is__.readTypeId();
        }
        is__.startReadSlice();
        SessionId = is__.readString();
        ServerTime = is__.readString();
        is__.endReadSlice();
        base.read__(is__, true);
      }

      /// <summary>
      /// Dynamic streaming API counterpart, with the same field order as the BasicStream write__.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override void write__(Ice.OutputStream outS__)
      {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        outS__.writeString(SessionId);
        outS__.writeString(ServerTime);
        outS__.endSlice();
        base.write__(outS__);
      }

      /// <summary>
      /// Reads SessionId before ServerTime, matching the write__ overloads.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
      public override void read__(Ice.InputStream inS__, bool rid__)
      {
        if(rid__)
        {
          inS__.readTypeId();
        }
        inS__.startSlice();
        SessionId = inS__.readString();
        ServerTime = inS__.readString();
        inS__.endSlice();
        base.read__(inS__, true);
      }

      #endregion
    }

    /// <summary>
    /// Same patcher-based reading as AuthenticationCredentialsHelper, for SessionDetails.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SessionDetailsHelper
    {
      public static void write(Ice.OutputStream outS__, SessionDetails v__)
      {
        outS__.writeObject(v__);
      }
      
      /// <summary>
      /// After this call, value may stay unset until the stream's pending objects are read.
      /// </summary>
      public void read()
      {
        _in.readObject(_pp);
      }
      
      /// <summary>
      /// Null if the stream sent a null reference or the patcher has not yet been filled.
      /// </summary>
      public SessionDetails value
      {
        get
        {
          return(SessionDetails)_pp.value;
        }
      }
      
      /// <summary>
      /// Keeps the stream so read can run later; the patcher is created here, once per helper.
      /// </summary>
      public
      SessionDetailsHelper(Ice.InputStream inS__)
      {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<SessionDetails>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionDetails");
      }
      
      private Ice.InputStream _in;
      private IceInternal.ParamPatcher<SessionDetails> _pp;
    }
  }
}
