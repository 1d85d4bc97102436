// Namespaces that the files import but whose types this program does not use.
namespace CS.Tools { }
namespace CS.Base { }
namespace CS.Base.Net { }
namespace CS.Base.Run_Time { }
namespace CS.Robot { }
namespace CS.ObjPara { }
namespace CS.AI.StateMachine.Predefined { }
