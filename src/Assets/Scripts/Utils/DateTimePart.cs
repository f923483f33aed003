// The message class of Build/ProtoForNet/Protobuf.proto (package Utils), in the style ProtoGen 2.4 writes beside CreatProtobufDebug.cs.
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
namespace Game.Utils {
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class DateTimePart : pb::GeneratedMessage<DateTimePart, DateTimePart.Builder> {
    /// <summary>
    /// Instances come only from Builder, which holds a private DateTimePart and fills its fields
    /// directly.
    /// </summary>
    private DateTimePart() { }
    
    public static pbd::MessageDescriptor Descriptor {
      get { return global::Game.Utils.ProtobufDebug.internal__static_Utils_DateTimePart__Descriptor; }
    }
    
    /// <summary>
    /// This is the field's tag number in the protobuf encoding; the other FieldNumber constants are
    /// 2, 3 and 4.
    /// </summary>
    public const int DayStartFieldNumber = 1;
    /// <summary>
    /// Each value has its own has-flag, so a field set to 0 and a field never set can be told
    /// apart; DayStart reads 0 in both cases.
    /// </summary>
    private bool hasDayStart;
    private int dayStart_;
    public bool HasDayStart {
      get { return hasDayStart; }
    }
    public int DayStart {
      get { return dayStart_; }
    }
    
    public const int DayEndFieldNumber = 2;
    private bool hasDayEnd;
    private int dayEnd_;
    public bool HasDayEnd {
      get { return hasDayEnd; }
    }
    public int DayEnd {
      get { return dayEnd_; }
    }
    
    public const int DayMaxBattleCountFieldNumber = 3;
    private bool hasDayMaxBattleCount;
    private int dayMaxBattleCount_;
    public bool HasDayMaxBattleCount {
      get { return hasDayMaxBattleCount; }
    }
    public int DayMaxBattleCount {
      get { return dayMaxBattleCount_; }
    }
    
    public const int WarCountFieldNumber = 4;
    private bool hasWarCount;
    private int warCount_;
    public bool HasWarCount {
      get { return hasWarCount; }
    }
    public int WarCount {
      get { return warCount_; }
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public static Builder CreateBuilder(DateTimePart prototype) {
      return new Builder(prototype);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed partial class Builder : pb::GeneratedBuilder<DateTimePart, Builder> {
      public Builder() {
        // A new builder starts from an empty message with every has-flag false and every value 0.
        result = new DateTimePart();
      }
      internal Builder(DateTimePart cloneFrom) {
        // MemberwiseClone copies the flags and ints, so the builder's setters never change the
        // prototype passed in.
        result = (DateTimePart) cloneFrom.MemberwiseClone();
      }
      
      private DateTimePart result;
      
      /// <summary>
      /// Build hands out the current message and carries on with a clone. After
      /// SetDayStart(1).Build() and then SetDayStart(2).Build(), the first message still reads 1
      /// and the second reads 2.
      /// </summary>
      public override DateTimePart Build() {
        DateTimePart built = result;
        result = (DateTimePart) built.MemberwiseClone();
        return built;
      }
      
      public bool HasDayStart {
        get { return result.hasDayStart; }
      }
      public int DayStart {
        get { return result.DayStart; }
        set { SetDayStart(value); }
      }
      /// <summary>
      /// Setting raises the has-flag even for 0, and returns the builder so calls can be chained.
      /// </summary>
      public Builder SetDayStart(int value) {
        result.hasDayStart = true;
        result.dayStart_ = value;
        return this;
      }
      /// <summary>
      /// Clearing lowers the has-flag and resets the value to 0, so the field reads as never set.
      /// </summary>
      public Builder ClearDayStart() {
        result.hasDayStart = false;
        result.dayStart_ = 0;
        return this;
      }
      
      public bool HasDayEnd {
        get { return result.hasDayEnd; }
      }
      public int DayEnd {
        get { return result.DayEnd; }
        set { SetDayEnd(value); }
      }
      public Builder SetDayEnd(int value) {
        result.hasDayEnd = true;
        result.dayEnd_ = value;
        return this;
      }
      public Builder ClearDayEnd() {
        result.hasDayEnd = false;
        result.dayEnd_ = 0;
        return this;
      }
      
      public bool HasDayMaxBattleCount {
        get { return result.hasDayMaxBattleCount; }
      }
      public int DayMaxBattleCount {
        get { return result.DayMaxBattleCount; }
        set { SetDayMaxBattleCount(value); }
      }
      public Builder SetDayMaxBattleCount(int value) {
        result.hasDayMaxBattleCount = true;
        result.dayMaxBattleCount_ = value;
        return this;
      }
      public Builder ClearDayMaxBattleCount() {
        result.hasDayMaxBattleCount = false;
        result.dayMaxBattleCount_ = 0;
        return this;
      }
      
      public bool HasWarCount {
        get { return result.hasWarCount; }
      }
      public int WarCount {
        get { return result.WarCount; }
        set { SetWarCount(value); }
      }
      public Builder SetWarCount(int value) {
        result.hasWarCount = true;
        result.warCount_ = value;
        return this;
      }
      public Builder ClearWarCount() {
        result.hasWarCount = false;
        result.warCount_ = 0;
        return this;
      }
    }
    static DateTimePart() {
      // Reading ProtobufDebug.Descriptor forces that class's static initialization before
      // DateTimePart is first used; the result of the comparison is thrown away.
      object.ReferenceEquals(global::Game.Utils.ProtobufDebug.Descriptor, null);
    }
  }
  
}

#endregion Designer generated code
