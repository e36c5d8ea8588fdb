namespace Braroren.Open.Common.CommunicationLayer.Contracts {
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResultDataHelper
    {
        
        public static void write(Ice.OutputStream outS__, ResultData v__)
        {
            v__.ice_write(outS__);
        }
        
        public static ResultData read(Ice.InputStream inS__)
        {
            ResultData v__ = new ResultData();
            v__.ice_read(inS__);
            return v__;
        }
    }
    
    public class ResultData : System.ICloneable
    {
        #region Constructors
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResultData()
        {
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResultData(int ErrorCode, string Source, int SourceType, string InnerSource)
        {
            this.ErrorCode = ErrorCode;
            this.Source = Source;
            this.SourceType = SourceType;
            this.InnerSource = InnerSource;
        }
        
        #endregion
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public object Clone()
        {
            return MemberwiseClone();
        }
        
        #region Hash elements
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int ErrorCode;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string Source;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int SourceType;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string InnerSource;

        #endregion
        
        #region Comparison members
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override int GetHashCode()
        {
            int h__ = 0;
            h__ = 5 * h__ + ErrorCode.GetHashCode();
            if(Source != null)
            {
                h__ = 5 * h__ + Source.GetHashCode();
            }
            h__ = 5 * h__ + SourceType.GetHashCode();
            if(InnerSource != null)
            {
                h__ = 5 * h__ + InnerSource.GetHashCode();
            }
            return h__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool Equals(object other__)
        {
            if(object.ReferenceEquals(this, other__))
            {
                return true;
            }
            if(other__ == null)
            {
                return false;
            }
            if(GetType() != other__.GetType())
            {
                return false;
            }
            ResultData o__ = (ResultData)other__;
            if(!ErrorCode.Equals(o__.ErrorCode))
            {
                return false;
            }
            if(Source == null)
            {
                if(o__.Source != null)
                {
                    return false;
                }
            }
            else
            {
                if(!Source.Equals(o__.Source))
                {
                    return false;
                }
            }
            if(!SourceType.Equals(o__.SourceType))
            {
                return false;
            }
            if(InnerSource == null)
            {
                if(o__.InnerSource != null)
                {
                    return false;
                }
            }
            else
            {
                if(!InnerSource.Equals(o__.InnerSource))
                {
                    return false;
                }
            }
            return true;
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static bool operator==(ResultData lhs__, ResultData rhs__)
        {
            return object.Equals(lhs__, rhs__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static bool operator!=(ResultData lhs__, ResultData rhs__)
        {
            return !object.Equals(lhs__, rhs__);
        }
        #endregion
        
        #region Marshaling support
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void write__(IceInternal.BasicStream os__)
        {
            os__.writeInt(ErrorCode);
            os__.writeString(Source);
            os__.writeInt(SourceType);
            os__.writeString(InnerSource);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void read__(IceInternal.BasicStream is__)
        {
            ErrorCode = is__.readInt();
            Source = is__.readString();
            SourceType = is__.readInt();
            InnerSource = is__.readString();
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void ice_write(Ice.OutputStream outS__)
        {
            outS__.writeInt(ErrorCode);
            outS__.writeString(Source);
            outS__.writeInt(SourceType);
            outS__.writeString(InnerSource);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void ice_read(Ice.InputStream inS__)
        {
            ErrorCode = inS__.readInt();
            Source = inS__.readString();
            SourceType = inS__.readInt();
            InnerSource = inS__.readString();
        }
        #endregion
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResultHelper
    {
        
        public static void write(Ice.OutputStream outS__, Result v__)
        {
            v__.ice_write(outS__);
        }
        
        public static Result read(Ice.InputStream inS__)
        {
            Result v__ = new Result();
            v__.ice_read(inS__);
            return v__;
        }
    }
    
    public class Result : System.ICloneable
    {
        #region Constructors
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Result()
        {
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Result(int ErrorCode, List<ResultData> ResultSet)
        {
            this.ErrorCode = ErrorCode;
            this.ResultSet = ResultSet;
        }
        
        #endregion
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public object Clone()
        {
            return MemberwiseClone();
        }
        
        #region Hash elements
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int ErrorCode;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public List<ResultData> ResultSet;

        #endregion
        
        #region Comparison members
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override int GetHashCode()
        {
            int h__ = 0;
            h__ = 5 * h__ + ErrorCode.GetHashCode();
            if(ResultSet != null)
            {
                h__ = 5 * h__ + IceUtilInternal.Collections.SequenceGetHashCode(ResultSet);
            }
            return h__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool Equals(object other__)
        {
            if(object.ReferenceEquals(this, other__))
            {
                return true;
            }
            if(other__ == null)
            {
                return false;
            }
            if(GetType() != other__.GetType())
            {
                return false;
            }
            Result o__ = (Result)other__;
            if(!ErrorCode.Equals(o__.ErrorCode))
            {
                return false;
            }
            if(ResultSet == null)
            {
                if(o__.ResultSet != null)
                {
                    return false;
                }
            }
            else
            {
                if(!IceUtilInternal.Collections.SequenceEquals(ResultSet, o__.ResultSet))
                {
                    return false;
                }
            }
            return true;
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static bool operator==(Result lhs__, Result rhs__)
        {
            return object.Equals(lhs__, rhs__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static bool operator!=(Result lhs__, Result rhs__)
        {
            return !object.Equals(lhs__, rhs__);
        }
        #endregion
        
        #region Marshaling support
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void write__(IceInternal.BasicStream os__)
        {
            os__.writeInt(ErrorCode);
            if(ResultSet == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(ResultSet.Count);
                for(int i__ = 0; i__ < ResultSet.Count; i__++)
                {
                    ResultData val__ = ResultSet[i__];
                    if(val__ == null)
                    {
                        val__ = new ResultData();
                    }
                    val__.write__(os__);
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void read__(IceInternal.BasicStream is__)
        {
            ErrorCode = is__.readInt();
            int szx__ = is__.readAndCheckSeqSize(10);
            ResultSet = new List<ResultData>(szx__);
            for(int i2__ = 0; i2__ < szx__; ++i2__)
            {
                ResultData tmpVal__ = new ResultData();
                tmpVal__.read__(is__);
                ResultSet.Add(tmpVal__);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void ice_write(Ice.OutputStream outS__)
        {
            outS__.writeInt(ErrorCode);
            if(ResultSet == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(ResultSet.Count);
                for(int i__ = 0; i__ < ResultSet.Count; i__++)
                {
                    ResultData val__ = ResultSet[i__];
                    if(val__ == null)
                    {
                        val__ = new ResultData();
                    }
                    val__.ice_write(outS__);
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void ice_read(Ice.InputStream inS__)
        {
            ErrorCode = inS__.readInt();
            int szx__ = inS__.readAndCheckSeqSize(10);
            ResultSet = new List<ResultData>(szx__);
            for(int i2__ = 0; i2__ < szx__; ++i2__)
            {
                ResultData tmpVal__ = new ResultData();
                tmpVal__.ice_read(inS__);
                ResultSet.Add(tmpVal__);
            }
        }
        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CredentialsHelper
    {
        
        public static void write(Ice.OutputStream outS__, Credentials v__)
        {
            v__.ice_write(outS__);
        }
        
        public static Credentials read(Ice.InputStream inS__)
        {
            Credentials v__ = new Credentials();
            v__.ice_read(inS__);
            return v__;
        }
    }
}
