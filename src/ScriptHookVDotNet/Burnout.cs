/*
 * Toggles a vehicle burnout and a looped wheel-smoke particle effect. The constructor reads the
 * key and optional effect colour from scripts\Burnout.ini and hooks the key and tick events.
 * OnKeyDown flips the shared BurnoutOn flag and applies the burnout state to the remembered
 * vehicle. OnTick reads that flag every frame, starting the effect when no handle is held, or
 * stopping it and clearing the handle once the flag is off.
 */
using GTA;
using GTA.Native;
using System;
using System.Windows.Forms;



public class Burnout : Script
{
       private Ped player;
       private Vehicle veh;
        private bool BurnoutOn = false;
        private ScriptSettings config;
        private Keys toggleKey;
        private bool VehBurnoutOn;
        private bool color = false;
        private float colorcode1;
        private float colorcode2;
        private float colorcode3;
        /// <summary>
        /// Handle of the running looped effect; zero means none, which stops OnTick from starting a
        /// second loop and tells it whether there is anything to stop.
        /// </summary>
        private int ptfx;

        public Burnout()
            
        { 
            Tick += OnTick;
            KeyDown += OnKeyDown;
            UI.Notify("~g~Loaded Burnout");
            UI.Notify("~b~Please click the activate button 3 times to activate the mod. ~b~When you did that you can enable/Disable the mod by pressing the same button once");
            config = ScriptSettings.Load("scripts\\Burnout.ini");
            // Falls back to L when the ini has no toggleKey entry.
            toggleKey = config.GetValue<Keys>("Options", "toggleKey", Keys.L);
            color = config.GetValue<bool>("Options", "colorenable", false);
            colorcode1 = config.GetValue<float>("Colorcode", "Colorcode1", 255);
            colorcode2 = config.GetValue<float>("Colorcode", "Colorcode2", 255);
            colorcode3 = config.GetValue<float>("Colorcode", "Colorcode3", 255);
            
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == toggleKey)
            {

                player = Game.Player.Character; //Set ped to player
                if (player.IsInVehicle()) //if in vehicle
                {
                    veh = player.CurrentVehicle; //Set veh to player Vehicle
                    BurnoutOn = !BurnoutOn; //If its set to false set it to true and if to true set it to false
                }
                

                // veh keeps the last vehicle even after the player gets out, so an undriveable car
                // still forces the flag off here.
                if (veh != null && veh.IsDriveable == false)
                {
                    BurnoutOn = false;
                }
                VehBurnoutOn = BurnoutOn && player.IsInVehicle();
                if (veh != null)
                    Function.Call(Hash.SET_VEHICLE_BURNOUT, veh, VehBurnoutOn);//Toggle the burnout
            }

            // Runs on any key press, not only the toggle key, so on foot any key clears the flag
            // and the next tick stops the effect.
            if (player != null && !player.IsInVehicle()) //If ped is not in vehicle 
            {
                BurnoutOn = false;
            }
        }

        

            private void OnTick(object sender, EventArgs e)
            {

                float ptfxscale = 0.8f;

                if (BurnoutOn == true)
                {
                    // Until the asset reports loaded, each tick requests it again; the effect
                    // starts on the first tick after loading.
                    if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_carsteal4")) //check if PTFX is Loaded
                      
                    {
                        Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_carsteal4");
                        // Attached at offset (-0.50, -1.80, 0.20) from the vehicle at scale 0.8.
                        if (ptfx == 0)
                            ptfx = Function.Call<Int32>(Hash.START_PARTICLE_FX_LOOPED_ON_ENTITY, "scr_carsteal4_wheel_burnout", veh, -0.50f, -1.80f, 0.20f, 0, 0.0f, 0.0f, ptfxscale, 0, 1, 0); //Starts the ptfx
                        if(color == true)
                        {
                            // Reapplied every tick while enabled, using the three ini values, each
                            // defaulting to 255.
                            Function.Call(Hash.SET_PARTICLE_FX_LOOPED_COLOUR, ptfx, colorcode1, colorcode2, colorcode3, false);
                        }
                    }   
                    else
                        Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_carsteal4");
                    //Loads PTFX
                    if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_carsteal4")) //After the PTFX is loaded, use it
                    {
                        Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_carsteal4");
                    }
                    else
                        Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_carsteal4");
               
                   
                }
                else if (ptfx != 0)
                {
                    Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, ptfx, false);
                    // Resetting to zero lets the next enable start a fresh loop.
                    ptfx = 0;
                }

            }

          
        }
