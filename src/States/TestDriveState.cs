/*
 * Runs a test drive session. On start it hides the repair scene, spawns the chosen test world, a
 * copy of the current vehicle at the world's pivot and a follow camera, then connects the
 * on-screen wheel and pedals to the vehicle's controller. Each update adds the distance moved
 * since the previous update and, once the total reaches the target from the jobs balance, pushes
 * the analysis results. Finishing destroys the vehicle, world and camera, while back asks for
 * confirmation before returning to the repair overview.
 */
using Common.GameUI;
using Common.Managers;
using Common.Managers.States.UI;
using Common.Managers.States;
using UnityEngine;
using GameUI;
using Common;
using Mechanic;
using UnityEngine.UI;
using TouchControlsKit;
using Gameplay;

namespace States
{
    public class TestDriveStateParameter : Common.Managers.States.StartParameter
    {
        public Vehicle vehicle;
        /// <summary>
        /// Prefab of the test world to spawn; SpawnVehicle and SpawnCamera read its
        /// TestWorldConfig.
        /// </summary>
        public GameObject testDriveSelected;
    }

    public class TestDriveState : GameplayState<TestDriveStateConnector>
    {
        protected override bool hasBackground { get { return false; } }
        protected override bool hasBackgroundOverlay { get { return false; } }
        protected override TopBarController.TopBarMode topBarMode { get { return TopBarController.TopBarMode.BackAndTimer; } }
        protected override TopBarController.OnReturnTransition topBarOnReturnTransition
        {
            get
            {
                return OnBack;
            }
        }

        public TestDriveStateParameter startParameter;
        public Sprite steeringWheelImage;

        private GameObject testWorld;
        private GameObject vehicle;
        private GameObject cam;

        /// <summary>
        /// Total path length driven, summed step by step, not straight-line distance from the
        /// start.
        /// </summary>
        private float distance;
        private float maxDistance;
        private Vector3 lastVehiclePosition;

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            startParameter = parameter as TestDriveStateParameter;

            //Hide game ui
            GlobalData.repairVehicleScene.EnableAll(false);

            // Order matters: the vehicle needs the world's pivot, and the camera needs the world's
            // config and the vehicle to follow.
            SpawnTerrain();
            SpawnVehicle();
            SpawnCamera();

            SteeringWheel180 mySteeringWheel = new SteeringWheel180();

            mySteeringWheel.steeringWheelArea = connector.steeringWheel;
            mySteeringWheel.steeringWheelImage = connector.steeringWheelImage;    

            VehicleController controller = vehicle.GetComponent<VehicleController>();

            // Without a VehicleController the wheel and pedals stay unconnected, but the session
            // still runs.
            if(controller)
            {
                controller.Initialize(mySteeringWheel, connector.gasPedal, connector.brakePedal);   

            }

            distance = 0;
            maxDistance = Manager.Get<ModelManager>().jobsBalance.TestDriveDistance();

            // The baseline is the spawn point, so the first update counts only movement after
            // start.
            lastVehiclePosition = vehicle.transform.position;

            connector.SetMaxDistance(maxDistance);
            connector.SetDistance(distance);

            connector.steeringWheelImage.sprite = steeringWheelImage;
        }

        private void SpawnTerrain()
        {
            testWorld = GameObject.Instantiate(startParameter.testDriveSelected);
        }

        private void SpawnVehicle()
        {
            Transform pivot = testWorld.GetComponent<TestWorldConfig>().vehiclePivot;

            // The vehicle prefab is chosen from the game config by the current vehicle index.
            vehicle = GameObject.Instantiate(GameConfig.instance.vehicles[GlobalData.CurrentVehicle]);

            // With worldPositionStays false the transform values below are relative to the pivot:
            // origin, doubled scale, no rotation.
            vehicle.transform.SetParent(pivot, worldPositionStays : false);

            vehicle.transform.localPosition = Vector3.zero;
            vehicle.transform.localScale = Vector3.one * 2;
            vehicle.transform.localRotation = Quaternion.identity;
            
            // Gravity stays off until the DoWhenGroundAvaible callback turns it back on.
            vehicle.GetComponent<Rigidbody>().useGravity = false;

            DoWhenGroundAvaible.Add(vehicle, delegate {
                vehicle.GetComponent<Rigidbody>().useGravity = true;
            });

            // The copy takes the current job's colour variation.
            ColorVariation colorModel = GlobalData.currentJob.colorVariation;

            Misc.ApplyColorToVehicle(vehicle, colorModel);
        }

        private void SpawnCamera()
        {
            cam = new GameObject("Camera");

            Camera component = cam.AddComponent<Camera>();
            component.fieldOfView = 60;

            VehicleTuningCamera vtCam = cam.GetComponent<VehicleTuningCamera>();

            if(vtCam == null)
            {
                vtCam = cam.AddComponent<VehicleTuningCamera>();

                // The camera's movement and follow settings come from the test world's config.
                TestWorldConfig testWorldConfig = testWorld.GetComponent<TestWorldConfig>();

                vtCam.MouseSpeed = testWorldConfig.MouseSpeed;
                vtCam.MouseScrollSpeed = testWorldConfig.MouseScrollSpeed;
                vtCam.MinDistance = testWorldConfig.MinDistance;
                vtCam.MaxDistance = testWorldConfig.MaxDistance;
                vtCam.FollowDistance = testWorldConfig.FollowDistance;
                vtCam.FollowHeight = testWorldConfig.FollowHeight;
            }

            // Targets the spawned vehicle and switches the camera to following it.
            vtCam.ChangeMainTarget(vehicle.transform);
            vtCam.DoFollowCamera();
        }

        public override void UpdateState()
        {
            base.UpdateState();

            // Moving 0.2 units per update for 500 updates gives a total of 100.
            distance += Vector3.Distance(vehicle.transform.position, lastVehiclePosition);

            connector.SetDistance(distance);
            lastVehiclePosition = vehicle.transform.position;

            // Greater-or-equal, so reaching the target exactly also finishes.
            if(distance >= maxDistance)
            {
                OnFinish();
            }
        }

        public override void FinishState()
        {
            base.FinishState();

            // Destroys only what StartState spawned; the repair scene is shown again by OnBack's
            // OK button, not here.
            GameObject.Destroy(vehicle);
            GameObject.Destroy(testWorld);
            GameObject.Destroy(cam);
        }

        private void OnBack()
        {
            // Confirmation popup: cancel pops only the popup, OK shows the repair scene again and
            // pops states down to RepairVehicleOverviewState.
            Manager.Get<StateMachineManager>().PushState<GenericPopupState>(
                new GenericPopupStateStartParameter()
                {
                    configureMessage        = (t) =>
                    {
                        t.translationKey        = "testdrive.leave";
                        t.defaultText           = "Are you sure you want to leave?";
                        t.transformation        = TranslateText.TransformationMode.FIRST_LETTER_UPPER;
                    },
                    configureLeftButton =  (b,t)=>
                    {
                        t.translationKey        = "cancel";
                        t.defaultText           = "Cancel";
                        t.transformation        = TranslateText.TransformationMode.FIRST_LETTER_UPPER;

                        b.onClick.AddListener(delegate{
                            Manager.Get<StateMachineManager>().PopState();
                        });
                    },
                    configureRightButton = (b,t)=>
                    {
                        t.translationKey        = "ok";
                        t.defaultText           = "Ok";
                        t.transformation        = TranslateText.TransformationMode.FIRST_LETTER_UPPER;

                        b.onClick.AddListener(delegate{
                            // Re-enables the repair scene hidden in StartState before leaving.
                            GlobalData.repairVehicleScene.EnableAll(true);
                            Manager.Get<StateMachineManager>().PopStatesUntil<RepairVehicleOverviewState>();
                        });
                    }
                }
            );
        }

        private void OnFinish()
        {
            Manager.Get<StateMachineManager>().PushState<AnalysisResultsState>(
                new AnalysisResultsStateParameter() { vehicle =  startParameter.vehicle }
            );
        }
    }
}
