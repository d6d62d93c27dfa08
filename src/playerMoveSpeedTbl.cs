// プレイヤーの移動情報
public class PlayerMoveSpeedTbl
{
	// 内回り
	public static MoveTypeEnum[] MoveTypeTbl_InnerCircumference = new MoveTypeEnum[]{
		MoveTypeEnum.Free,			// 0 (NONE)
		MoveTypeEnum.Free,			// 1 (STAY)
		MoveTypeEnum.Wall_LU,		// 2 (LU)
		MoveTypeEnum.Wall_RU,		// 3 (RU)
		MoveTypeEnum.Wall_LD,		// 4 (LD)
		MoveTypeEnum.Wall_RD,		// 5 (RD)
		MoveTypeEnum.Free			// 6
	};

	// 外回り
	public static MoveTypeEnum[] MoveTypeTbl_OuterCircumference = new MoveTypeEnum[]{
		MoveTypeEnum.Free,			// 0 (NONE)
		MoveTypeEnum.Free,			// 1 (STAY)
		MoveTypeEnum.Wall_RD,		// 2 (LU)
		MoveTypeEnum.Wall_LD,		// 3 (RU)
		MoveTypeEnum.Wall_RU,		// 4 (LD)
		MoveTypeEnum.Wall_LU,		// 5 (RD)
		MoveTypeEnum.Free			// 6
	};

	// エプロン
	public static MoveTypeEnum[] MoveTypeTbl_Apron = new MoveTypeEnum[]{
		MoveTypeEnum.Free,			// 0 (NONE)
		MoveTypeEnum.Free,			// 1 (STAY)
		MoveTypeEnum.Apron_LU_RD,	// 2 (LU)	エプロンは内/外の2種類移動タイプを持つ
		MoveTypeEnum.Apron_RU_LD,	// 3 (RU)
		MoveTypeEnum.Apron_RU_LD,	// 4 (LD)
		MoveTypeEnum.Apron_LU_RD,	// 5 (RD)
		MoveTypeEnum.Free			// 6
	};
	
	// ケージ
	public static MoveTypeEnum[] MoveTypeTbl_Cage = new MoveTypeEnum[]{
		MoveTypeEnum.Free,			// 0 (NONE)
		MoveTypeEnum.Free,			// 1 (STAY)
		MoveTypeEnum.Cage2,			// 2 (LU)
		MoveTypeEnum.Cage3,			// 3 (RU)
		MoveTypeEnum.Cage3,			// 4 (LD)
		MoveTypeEnum.Cage2,			// 5 (RD)
		MoveTypeEnum.Free			// 6
	};
	
	
	// 移動ベクトル
	public static float[,] SpeedValueTbl = new float[,]{
		{	0.000000f,	0.020833332f,	0.014731089f,	-0.020833332f,	-0.014731089f  },
		{	0.000000f,	0.028645832f,	0.017493246f,	-0.028645832f,	-0.017493246f  },
		{	0.000000f,	0.031249998f,	0.020255405f,	-0.031249998f,	-0.020255405f  },
		{	0.000000f,	0.033854164f,	0.023017561f,	-0.033854164f,	-0.023017561f  },
		{	0.000000f,	0.036458332f,	0.025779728f,	-0.036458332f,	-0.025779728f  },
		{	0.000000f,	0.039062496f,	0.028541874f,	-0.039062496f,	-0.028541874f  },
		{	0.000000f,	0.041666664f,	0.03130404f,	-0.041666664f,	-0.03130404f  },
		{	0.000000f,	0.044270832f,	0.034066204f,	-0.044270832f,	-0.034066204f  }
	};


	// 走る状態の速度変化
	public static SpeedValEnum[,] RunSpeedTbl = new SpeedValEnum[,]{//	   X    Y
		{SpeedValEnum.NegStraight,	SpeedValEnum.Zero				     },
		{SpeedValEnum.NegDiagonal,	SpeedValEnum.NegDiagonal		     },
		{SpeedValEnum.NegDiagonal,	SpeedValEnum.Diagonal			     },
		{SpeedValEnum.Straight,		SpeedValEnum.Zero				     },
		{SpeedValEnum.Diagonal,		SpeedValEnum.Diagonal			     },
		{SpeedValEnum.Diagonal,		SpeedValEnum.NegDiagonal		     }
	};
	
	// 歩く状態の速度変化
	public static SpeedValEnum[,,] WalkSpeedTbl = new SpeedValEnum[,,]{
		//	  X                              Y
		{	{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Straight		},
			{SpeedValEnum.Zero			,   SpeedValEnum.NegStraight	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegStraight	,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Straight		,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
		},
		
		{	{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Zero			,   SpeedValEnum.NegStraight	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Straight		,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
		},
		
		{	{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Zero			,   SpeedValEnum.NegStraight	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegStraight	,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
		},
		
		{	{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Straight		},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Straight		,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
		},
		
		{	{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Straight		},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegStraight	,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
		},
		
		{	{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
		},
		
		{	{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
		},
		
		{	{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
		},
		
		{	{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.NegDiagonal	,   SpeedValEnum.Diagonal		},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Diagonal		,   SpeedValEnum.NegDiagonal	},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
			{SpeedValEnum.Zero			,   SpeedValEnum.Zero			},
		},
	};
}
