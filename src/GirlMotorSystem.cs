/*
 * Registers the girl's eight motor functions, each with a priority from Idle at 100 up to HitReact
 * at 180. In MotorFunction.SetLogicMode a higher priority can displace a lower one that holds the
 * same resources.
 */
using System;

[Serializable]
public class GirlMotorSystem : MotorSystem
{
	public GirlMotorSystem()
	{
	}

    public override void RegisterMotorFunctions() {
        Register(new MotorFunction_Idle(),100);
        Register(new MotorFunction_LongIdle(),101);
        Register(new MotorFunction_Shake(),110);
        Register(new MotorFunction_TouchReact(),120);
        Register(new MotorFunction_Speak(),130);
        Register(new MotorFunction_Celebrate(),140);
        Register(new MotorFunction_React(),150);
        Register(new MotorFunction_HitReact(),180);
    }
}
